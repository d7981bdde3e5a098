/*
 * Event arguments that carry the GSFile that became selected; the constructor assigns it through
 * the settable File property.
 */
using System;

namespace GSFileLibrary.Events
{
    public class GSSelectedFileChangedEventArgs : EventArgs
    {
        private GSFile file;

        public GSSelectedFileChangedEventArgs(GSFile file)
        {
            this.File = file;
        }

        public GSFile File
        {
            get { return this.file; }
            set { this.file = value; }
        }
    }
}
