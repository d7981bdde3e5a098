using System;

namespace GSFileLibrary.Events
{
    /// <summary>
    /// Carries a content file found by a search, with a preview of the matching text (null when
    /// the name matched).
    /// </summary>
    public class GSSearchContentFileFoundEventArgs : EventArgs
    {
        private GSFile file;
        private GSContentFile contentFile;
        private string preview;

        public GSSearchContentFileFoundEventArgs(GSFile file, GSContentFile contentFile, string preview)
        {
            this.file = file;
            this.contentFile = contentFile;
            this.preview = preview;
        }

        public GSFile File
        {
            get { return this.file; }
        }

        public GSContentFile ContentFile
        {
            get { return this.contentFile; }
        }

        public string Preview
        {
            get { return this.preview; }
        }
    }
}
