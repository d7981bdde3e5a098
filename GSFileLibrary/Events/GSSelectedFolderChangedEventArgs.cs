/*
 * Event arguments that carry the GSFolder that became selected; the constructor stores it through
 * the public, settable Folder property.
 */
using System;

namespace GSFileLibrary.Events
{
    public class GSSelectedFolderChangedEventArgs : EventArgs
    {
        private GSFolder folder;

        public GSSelectedFolderChangedEventArgs(GSFolder folder)
        {
            this.Folder = folder;
        }

        public GSFolder Folder
        {
            get { return this.folder; }
            set { this.folder = value; }
        }
    }
}
