using System.Collections.Generic;

namespace GSFileLibrary
{
    /// <summary>
    /// A folder of an archive's tree: its sub folders by name and the content files it holds.
    /// </summary>
    public class GSFolder
    {
        GSFile file;
        string folderName;
        Dictionary<string, GSFolder> subFolderList;
        List<GSContentFile> contentFileList;

        public GSFolder(GSFile file, string folderName)
        {
            this.file = file;
            this.folderName = folderName;
            subFolderList = new Dictionary<string, GSFolder>();
            contentFileList = new List<GSContentFile>();
        }

        public GSFile File
        {
            get { return file; }
        }

        public string FolderName
        {
            get { return folderName; }
        }

        public Dictionary<string, GSFolder> SubFolderList
        {
            get { return subFolderList; }
        }

        public List<GSContentFile> ContentFileList
        {
            get { return contentFileList; }
        }

        /// <summary>
        /// True when the folder's name contains the value, ignoring case.
        /// </summary>
        public bool Search(string searchValue)
        {
            return folderName.ToLower().Contains(searchValue.ToLower());
        }

        /// <summary>
        /// Extracts the content files of this folder and its sub folders under folderPath, keeping
        /// their paths in the archive.
        /// </summary>
        public void Extract(string folderPath)
        {
            foreach (GSContentFile gsContentFile in contentFileList)
                gsContentFile.Extract(folderPath, true);

            foreach (KeyValuePair<string, GSFolder> pair in subFolderList)
                pair.Value.Extract(folderPath);
        }
    }
}
