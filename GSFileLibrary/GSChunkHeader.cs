/*
 * Header of a chunk: a type and a size, each stored as a 32-bit value through
 * GSFileDataReader.Long and GSFileDataWriter.Long, type first, so the header occupies the 8 bytes
 * that Size reports.
 */
namespace GSFileLibrary
{
	//=========================================================================================
	/// <summary>
	/// Chunk Header
	/// </summary>
	public class GSChunkHeader
	{
		#region Members
		private long			chunkType;
		private long			chunkSize;
		#endregion

		//-----------
		#region Constructors
		public GSChunkHeader()
		{
		}

		public GSChunkHeader( GSFileDataReader gsFileDataReader )
		{
			chunkType		= gsFileDataReader.Long();
			ChunkSize		= gsFileDataReader.Long();
		}

		public GSChunkHeader( long chunkType, long chunkSize )
		{
			this.chunkType				= chunkType;
			ChunkSize					= chunkSize;
		}
		#endregion

		//-----------
		#region Public Functions
		public long Size
		{
			get
			{
				// Fixed at two 4-byte fields; it does not depend on the values held.
				return( 8 );
			}
		}
		public long ChunkType
		{
			get 
			{ 
				return( chunkType ); 
			}
			set 
			{ 
				chunkType = value; 
			}
		}
		public long ChunkSize
		{
			get 
			{ 
				return( chunkSize ); 
			}
			set 
			{ 
				chunkSize	= value; 
			}
		}

		public string GetHexChunkType( )
		{
			// Uppercase hex without padding, so 255 gives "FF" and 16 gives "10".
			return( chunkType.ToString("X") );
		}

		public string GetHexChunkSize( )
		{
			return( chunkSize.ToString("X") );
		}

		public void Write( GSFileDataWriter gsFileDataWriter )
		{
			gsFileDataWriter.Long( chunkType );
			gsFileDataWriter.Long( chunkSize );
		}
		#endregion
	}
}
