/*
 * Event data that pairs one GSFile with one GSFolder; the constructor assigns both through the
 * public properties, which stay writable, so a handler can replace either value.
 */
using System;

namespace GSFileLibrary.Events
{
	public class GSSearchFolderElementFoundEventArgs : EventArgs
	{
		private GSFile				file = null;
		private GSFolder			folder = null;
		
		public GSSearchFolderElementFoundEventArgs( GSFile file, GSFolder folder )
		{
			this.File = file;
			this.Folder = folder;
		}

		public GSFile File
		{
			get
			{
				return( file );
			}
			set
			{
				file = value;
			}
		}

		public GSFolder Folder
		{
			get
			{
				return( folder );
			}
			set
			{
				folder = value;
			}
		}
	}
}
