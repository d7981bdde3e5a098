using System;

namespace GSFileLibrary.Events
{
    /// <summary>
    /// Carries the newly selected content file to handlers of the selection-changed event.
    /// </summary>
    public class GSSelectedContentFileChangedEventArgs : EventArgs
    {
        private GSContentFile contentFile;

        public GSSelectedContentFileChangedEventArgs(GSContentFile contentFile)
        {
            this.contentFile = contentFile;
        }

        public GSContentFile ContentFile
        {
            get { return this.contentFile; }
        }
    }
}
