using System;
using System.IO;
using System.Text;

namespace GSFileLibrary.FileClasses
{
	//=====================================================================================
	public class FileContent
	{
		private LineData				lineData;

		private string					fileName;
		private FileInfo				fileInfo;

		private TextReader				textReader;
		
		//=========================================================================================
		public FileContent()
		{
			lineData = new LineData();
		}

		//=========================================================================================
		public FileContent( string fileName ) : this()
		{
			LoadFile( fileName );
		}


		//=========================================================================================
		public LineData LineData
		{
			get
			{
				return( lineData );
			}
		}

		//=========================================================================================
		public void LoadFile( string fileName )
		{
			string						readLine;

			fileInfo = new FileInfo( fileName );
			this.fileName = fileName;

			// The reader is never closed, so the file handle stays open after loading.
			textReader = TextReader.Synchronized( new StreamReader( fileName, Encoding.Default ) );

			// Lines are appended to whatever is already loaded; calling LoadFile twice
			// concatenates both files.
			while( (readLine = textReader.ReadLine() ) != null ) 
			{
				lineData.Add( ((ILineDataAdd)lineData).LineCount, readLine );
			}
		}

		//=========================================================================================
		public void SaveFileAs( string fileName )
		{
			TextWriter				currentTextWriter;
			StringBuilder			tempStringBuilder = new StringBuilder();
		
			// StreamWriter here writes UTF-8, whereas LoadFile reads with the system default code
			// page, so a round trip can change non-ASCII text.
			currentTextWriter = TextWriter.Synchronized( new StreamWriter( fileName ) );
		
			// Every line, the last included, is followed by a newline.
			for( int count = 0 ; count < lineData.Count ; count++ )
			{
				tempStringBuilder.Append( lineData[ count ] );
				tempStringBuilder.Append( Environment.NewLine );
			}

			currentTextWriter.Write( tempStringBuilder );
			currentTextWriter.Close();
		}

		//=========================================================================================
		public string FileName
		{
			get
			{
				return( fileName );
			}
		}

		//=========================================================================================
		public int SearchLine( string valueSearch )
		{
			// Returns the zero-based index of the first exact, case-sensitive match, or 0 when
			// nothing matches, so a match on the first line cannot be told apart from a miss.
			int				count;

			for( count = 0 ; count < lineData.Count ; count++ )
			{
				if( lineData[ count ] == valueSearch ) return( count );
			}

			return( 0 );
		}
	}
}
