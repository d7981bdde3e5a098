/*
 * Event arguments that carry the GSContentFile whose data changed; the constructor stores it
 * through the public setter, so handlers can reassign it.
 */
using System;

namespace GSFileLibrary.Events
{
    public class GSContentFileDataChangedEventArgs : EventArgs
    {
        private GSContentFile contentFile;

        public GSContentFileDataChangedEventArgs(GSContentFile contentFile)
        {
            this.ContentFile = contentFile;
        }

        public GSContentFile ContentFile
        {
            get { return this.contentFile; }
            set { this.contentFile = value; }
        }
    }
}
