/*
 * Keeps the open archives keyed by file name and passes operations on to them. OpenFile and
 * NewFile build a GSFile, and AddFile attaches the project's relay handlers to its two search
 * events before storing it. A project Search therefore re-raises every archive's hits to the
 * project's subscribers, with the archive still as sender. Save, Extract and Close hand straight
 * to each GSFile. GetTypeForFile scans the content files of every open archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GSFileLibrary.Events;

namespace GSFileLibrary
{
    /// <summary>
    /// The archives open in the viewer, by file name; passes on each archive's search events.
    /// </summary>
    public class GSFileProject
    {
        /// <summary>
        /// Keyed by GSFile.FileName; callers check IsFileOpened before OpenFile, since a second
        /// archive under the same name is refused by Dictionary.Add.
        /// </summary>
        Dictionary<string, GSFile> fileList;

        public GSFileProject()
        {
            fileList = new Dictionary<string, GSFile>();
        }

        public event EventHandler<GSSearchContentFileFoundEventArgs> SearchContentFileFound;
        public event EventHandler<GSSearchFolderElementFoundEventArgs> SearchFolderElementFound;

        public Dictionary<string, GSFile> FileList
        {
            get { return fileList; }
        }

        public int CountOfFiles
        {
            get { return fileList.Count; }
        }

        void AddFile(GSFile gsFile)
        {
            gsFile.SearchContentFileFound += file_SearchContentFileFound;
            gsFile.SearchFolderElementFound += file_SearchFolderElementFound;
            // Dictionary.Add throws ArgumentException when an archive with this FileName is
            // already held.
            fileList.Add(gsFile.FileName, gsFile);
        }

        void file_SearchContentFileFound(object sender, GSSearchContentFileFoundEventArgs e)
        {
            // Raises only when someone has subscribed; the sender passed on is the originating
            // GSFile, not the project.
            if (SearchContentFileFound != null)
                SearchContentFileFound(sender, e);
        }

        void file_SearchFolderElementFound(object sender, GSSearchFolderElementFoundEventArgs e)
        {
            if (SearchFolderElementFound != null)
                SearchFolderElementFound(sender, e);
        }

        public bool IsFileOpened(string fileName)
        {
            return fileList.ContainsKey(fileName);
        }

        public GSFile OpenFile(string fileName)
        {
            GSFile gsFile = new GSFile(fileName);
            // Open runs before AddFile, so an archive that fails to open throws here and is never
            // registered.
            gsFile.Open();
            AddFile(gsFile);
            return gsFile;
        }

        /// <summary>
        /// Adds an empty archive; it is written to disk only when saved.
        /// </summary>
        public GSFile NewFile()
        {
            // Tries New1.gs, New2.gs and so on in the current directory and keeps the first name
            // that is neither held by the project nor on disk; e.g. with New1.gs already on disk,
            // the loop ends on New2.gs.
            int number = 1;
            string fileName;
            do
            {
                fileName = Path.Combine(Environment.CurrentDirectory, "New" + number + ".gs");
                number++;
            }
            while (fileList.ContainsKey(fileName) || File.Exists(fileName));

            // No Open call: the archive starts empty and is registered under the generated name.
            GSFile gsFile = new GSFile(fileName);
            AddFile(gsFile);
            return gsFile;
        }

        public void Save(GSFile gsFile, string fileName)
        {
            gsFile.Save(fileName);
        }

        public void Extract(GSFile gsFile, string folderPath)
        {
            gsFile.Extract(folderPath);
        }

        public void Search(string searchValue)
        {
            foreach (GSFile gsFile in fileList.Values)
                gsFile.Search(searchValue);
        }

        /// <summary>
        /// The type of an open content file with the same extension, else the first configured
        /// type.
        /// </summary>
        public string GetTypeForFile(string fileName)
        {
            // Both sides are lowercased, so "a.TXT" matches an open entry "b.txt" and returns that
            // entry's type; the first match across archives wins, and a name without an extension
            // gives "" and matches only entries without one.
            string extension = Path.GetExtension(fileName).ToLower();
            foreach (GSFile gsFile in fileList.Values)
                foreach (GSContentFile gsContentFile in gsFile.ContentFileList)
                    if (Path.GetExtension(gsContentFile.FileNameAndPath).ToLower() == extension)
                        return gsContentFile.FileType;

            // No open entry shares the extension, so the first type of a fresh GSConfiguration is
            // returned.
            return new GSConfiguration().ContentFileTypeList[0];
        }

        public void Close()
        {
            // Closes every archive but leaves them in fileList.
            foreach (GSFile gsFile in fileList.Values)
                gsFile.Close();
        }
    }
}
