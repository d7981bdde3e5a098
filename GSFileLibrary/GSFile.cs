/*
 * Reads, searches, extracts, edits and rewrites an archive whose header id must be "GS10". Open
 * checks the header and a fixed sequence of chunk headers, reads each content entry into a flat
 * list, and also places each entry into a folder tree built from its path. Callers must call Open
 * before using the read data or searching an existing archive. New entries go into the same list
 * and tree. Save extracts every included entry that is not yet extracted, writes a temporary
 * archive, and copies it over the source file. Search walks the folder tree and reports matches
 * through two events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GSFileLibrary.Events;

namespace GSFileLibrary
{
    public class GSFile : IDisposable
    {
        #region Private Members

        /// <summary>
        /// Open creates this reader and keeps it for the whole session; Close and Dispose release
        /// it.
        /// </summary>
        GSFileDataReader gsFileDataReader;
        FileInfo fileInfo;
        string fileName;
        string headerId;
        /// <summary>
        /// Size stored in the header, counted from just after the size field; Open checks it
        /// against the real file length.
        /// </summary>
        long fileSize;
        long fileCount;
        /// <summary>
        /// Flat list of all entries, and the order Save writes them in. Each entry added here must
        /// also be placed in the folder tree, and both AddContentFile overloads and Open do both.
        /// </summary>
        List<GSContentFile> contentFileList;

        GSChunkHeader fileInfoChunkHeader;
        GSChunkHeader resourceInfoChunkHeader;
        GSChunkHeader fileDataChunkHeader;
        GSChunkHeader footerChunkHeader;
        string footNote;

        string baseFolderName;

        /// <summary>
        /// Top of the folder tree. Open replaces it, so callers must fetch RootFolder again after
        /// reopening.
        /// </summary>
        GSFolder rootFolder;

        #endregion
        #region Constructors

        public GSFile(string fileName)
        {
            // A new instance starts with the same chunk types that Open requires, so an archive
            // built from scratch saves with valid headers.
            fileInfoChunkHeader = new GSChunkHeader();
            fileInfoChunkHeader.ChunkType = 0x1000000;
            resourceInfoChunkHeader = new GSChunkHeader();
            resourceInfoChunkHeader.ChunkType = 0x1100000;
            fileDataChunkHeader = new GSChunkHeader();
            fileDataChunkHeader.ChunkType = 0x1200000;
            footerChunkHeader = new GSChunkHeader();
            footerChunkHeader.ChunkType = 0x1;

            rootFolder = new GSFolder(this, "root");

            this.fileName = fileName;
            contentFileList = new List<GSContentFile>();
        }

        void InsertToFolderPath(GSContentFile gsContentFile)
        {
            // GetFolderForPath always starts at rootFolder and creates missing folders, so the
            // entry lands in the folder named by its path, or in the root when the path is empty.
            GSFolder folder = GetFolderForPath(gsContentFile.FilePath, true);
            if (folder == null)
                rootFolder.ContentFileList.Add(gsContentFile);
            else
                folder.ContentFileList.Add(gsContentFile);
        }
        /// <summary>
        /// Walks or builds the folder chain one path segment at a time. For "a\b\c", the loop takes
        /// "a" and then "b", leaving "c", which the code after the loop finds or creates. The
        /// result is folder c. A single segment such as "a" skips the loop. A path that starts with
        /// a separator also skips the loop, because the first separator is at index 0, so the whole
        /// string becomes one folder name.
        /// </summary>
        GSFolder GetFolderForPath(string folderPath, bool createIfNotExists)
        {
            GSFolder folder = rootFolder;

            if (!string.IsNullOrEmpty(folderPath))
            {

                string remainingPath = folderPath;
                int separatorIndex = folderPath.IndexOf(Path.DirectorySeparatorChar);
                string folderName = remainingPath;

                while (separatorIndex > 0)
                {
                    folderName = remainingPath.Substring(0, separatorIndex);
                    remainingPath = remainingPath.Substring(separatorIndex + 1);

                    if (folder.SubFolderList.ContainsKey(folderName))
                        folder = folder.SubFolderList[folderName];
                    else
                    {
                        GSFolder newFolder = new GSFolder(this, folderName);
                        folder.SubFolderList.Add(folderName, newFolder);
                        folder = newFolder;
                    }

                    separatorIndex = remainingPath.IndexOf(Path.DirectorySeparatorChar);

                    //last string
                    if (separatorIndex <= 0)
                        folderName = remainingPath;
                }

                if (folder.SubFolderList.ContainsKey(folderName))
                    folder = folder.SubFolderList[folderName];
                else
                {
                    GSFolder newFolder = new GSFolder(this, folderName);
                    folder.SubFolderList.Add(folderName, newFolder);
                    folder = newFolder;
                }
            }

            return folder;
        }

        /// <summary>
        /// Depth-first search. A matching folder raises SearchFolderElementFound here. Each content
        /// file gets the SearchContentFileFound handler and raises it itself, and then every
        /// subfolder is searched the same way.
        /// </summary>
        void SearchFolder(GSFolder folder, string searchValue)
        {
            if (folder.Search(searchValue))
            {
                if (SearchFolderElementFound != null)
                    SearchFolderElementFound(this, new GSSearchFolderElementFoundEventArgs(this, folder));
            }

            foreach (GSContentFile contentFile in folder.ContentFileList)
                if (contentFile.Search(searchValue, SearchContentFileFound))
                {
                }

            foreach (KeyValuePair<string, GSFolder> pair in folder.SubFolderList)
                SearchFolder(pair.Value, searchValue);
        }

        #endregion
        #region Public Members

        public string FootNote
        {
            get { return footNote; }
            set { footNote = value; }
        }

        public event EventHandler<GSSearchContentFileFoundEventArgs> SearchContentFileFound;
        public event EventHandler<GSSearchFolderElementFoundEventArgs> SearchFolderElementFound;

        #endregion
        #region Getters & Setters

        public GSFolder RootFolder
        {
            get { return rootFolder; }
        }

        public string FileName
        {
            get { return fileName; }
        }

        public GSChunkHeader FileInfoChunkHeader
        {
            get { return fileInfoChunkHeader; }
        }

        public GSChunkHeader ResourceInfoChunkHeader
        {
            get { return resourceInfoChunkHeader; }
        }

        public GSChunkHeader FileDataChunkHeader
        {
            get { return fileDataChunkHeader; }
        }

        public GSChunkHeader FooterChunkHeader
        {
            get { return footerChunkHeader; }
        }

        public string HeaderId
        {
            get { return headerId; }
        }

        public string BaseFolderName
        {
            get { return baseFolderName; }
        }

        public long FileSize
        {
            get { return fileSize; }
        }

        public long FileCount
        {
            get { return fileCount; }
        }

        public FileInfo FileInfo
        {
            get { return fileInfo; }
        }

        public List<GSContentFile> ContentFileList
        {
            get { return contentFileList; }
        }
        #endregion
        #region Methods

        public void Search(string searchValue)
        {
            SearchFolder(rootFolder, searchValue);
        }

        public void Extract(string folderPath)
        {
            Extract(null, folderPath);
        }

        /// <summary>
        /// Extracts every listed entry into folderPath. The first failure stops the loop and is
        /// rethrown with the entry's file name added, so entries already written stay on disk.
        /// </summary>
        public void Extract(ProgressHandlerInf progressHandler, string folderPath)
        {
            if (progressHandler != null)
                progressHandler.MainInit(1, "提取文件内容");
            if (progressHandler != null)
                progressHandler.SubInit(ContentFileList.Count, "提取内容文件");

            if (progressHandler != null)
                progressHandler.MainProgress(1, "提取文件内容");
            int i = 0;
            foreach (GSContentFile gsContentFile in ContentFileList)
            {
                i++;
                if (progressHandler != null)
                    progressHandler.SubProgress(i, "提取文件 [" + i + "] " + gsContentFile.FileNameAndPath);
                try
                {
                    gsContentFile.Extract(folderPath, true);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("提取文件时发生意外错误 {0}:{1}{2}", gsContentFile.FileName, Environment.NewLine, ex.ToString()));
                }
            }
        }

        public void Close()
        {
            if (gsFileDataReader != null)
                gsFileDataReader.Close();
        }

        public void Open()
        {
            Open(null);
        }

        /// <summary>
        /// Rebuilds all state from disk, and any header mismatch throws. Order: header id, size
        /// check, file-info chunk header, resource-info chunk header, entry count, entries,
        /// file-data chunk header, skip over the data, then the optional footer.
        /// </summary>
        public void Open(ProgressHandlerInf progressHandler)
        {
            long posBeforeRead = 0;
            Close();
            fileInfo = new FileInfo(fileName);
            contentFileList = new List<GSContentFile>();
            rootFolder = new GSFolder(this, "root");

            gsFileDataReader = new GSFileDataReader(fileName);

            headerId = gsFileDataReader.IdString(4);
            if (headerId != "GS10")
                throw new Exception("文件头不符合 GS10 格式。");

            fileSize = gsFileDataReader.Long();
            // The stored size must equal the bytes left after the size field. For example, with
            // Position 8 after the field and Length 1008, fileSize must be 1000.
            if ((fileSize + gsFileDataReader.Position) != gsFileDataReader.Length)
            {
                throw new Exception("文件头显示的文件大小不符合文件实际大小。");
            }

            fileInfoChunkHeader = new GSChunkHeader(gsFileDataReader);
            if (fileInfoChunkHeader.ChunkType != 0x1000000)
            {
                throw new Exception("预期的文件信息模块。");
            }

            resourceInfoChunkHeader = new GSChunkHeader(gsFileDataReader);
            if (resourceInfoChunkHeader.ChunkType != 0x1100000)
            {
                throw new Exception("预期的资源信息模块。");
            }

            fileCount = gsFileDataReader.Long();
            if (progressHandler != null) 
                progressHandler.SubInit(fileCount, "读取文件");

            // The first record can be a base-folder marker instead of an entry. Its name is read,
            // and i is reset to 0 so that fileCount entries are still read after it. The loop
            // increment brings i back to 1, so the next record is checked for a marker again. A
            // marker therefore does not use up one of the counted entries. For example, with
            // fileCount 2 and one marker, three records are read.
            for (int i = 1; i <= fileCount; i++)
            {
                if (i == 1)
                {
                    posBeforeRead = gsFileDataReader.Position;
                    long potentiallyBaseFolderMarker = gsFileDataReader.Long();
                    if (potentiallyBaseFolderMarker == 0x1130000)
                    {
                        long sizeOfBaseFolderName = gsFileDataReader.Long();
                        baseFolderName = gsFileDataReader.GetDString(sizeOfBaseFolderName);
                        i = 0;
                    }
                    else if (potentiallyBaseFolderMarker == 0x1140000)
                    {
                        long sizeOfBaseFolderName = gsFileDataReader.Long();
                        baseFolderName = gsFileDataReader.GetDString(sizeOfBaseFolderName);
                        i = 0;
                    }
                    else
                    {
                        // Not a marker, so the reader rewinds to re-read the same bytes as the
                        // first entry.
                        gsFileDataReader.Position = posBeforeRead;
                        GSContentFile gsContentFile = new GSContentFile(this, gsFileDataReader);
                        contentFileList.Add(gsContentFile);
                        InsertToFolderPath(gsContentFile);
                    }
                }
                else
                {
                    GSContentFile gsContentFile = new GSContentFile(this, gsFileDataReader);
                    contentFileList.Add(gsContentFile);
                    InsertToFolderPath(gsContentFile);
                }

                if (progressHandler != null) 
                    progressHandler.SubProgress(i, "读取文件 " + i);
            }

            if (progressHandler != null) 
                progressHandler.SubProgress((int)fileCount, "读取文件数据模块");

            posBeforeRead = gsFileDataReader.Position;
            // A position mismatch is only reported to the user, and reading continues.
            if (posBeforeRead != resourceInfoChunkHeader.ChunkSize + 24)
                MessageBox.Show("当前文件位置不符合计算的文件数据模块位置。\r\n请尝试用 GS 文件查看器再次保存此文件以修正此错误。", "错误的文件数据模块位置", MessageBoxButtons.OK, MessageBoxIcon.Error);

            fileDataChunkHeader = new GSChunkHeader(gsFileDataReader);
            if (fileDataChunkHeader.ChunkType != 0x1200000)
            {
                gsFileDataReader.Position = posBeforeRead;
                fileDataChunkHeader = new GSChunkHeader(gsFileDataReader);
                if (fileDataChunkHeader.ChunkType != 0x1200000)
                {
                    throw new Exception("预期的 ZLibData 模块。");
                }
            }

            posBeforeRead = gsFileDataReader.Position;
            // Skips the file-data body; the entries read the data later through the reader.
            gsFileDataReader.Position = (posBeforeRead + fileDataChunkHeader.ChunkSize);

            if (progressHandler != null)
                progressHandler.SubInit(fileCount, "读取脚注");
            // The footer is looked for only at fileInfoChunkHeader.ChunkSize + 16, and only when
            // that offset lies inside the file. Its text is kept only if the chunk there has type
            // 0x1.
            if (fileInfoChunkHeader.ChunkSize + 16 < gsFileDataReader.Length)
            {
                gsFileDataReader.Position = (fileInfoChunkHeader.ChunkSize + 16);
                footerChunkHeader = new GSChunkHeader(gsFileDataReader);
                if (footerChunkHeader.ChunkType == 0x1)
                {
                    footNote = gsFileDataReader.GetDString(footerChunkHeader.ChunkSize);
                }
            }
        }

        public void Save()
        {
            SaveWithProgress(null);
        }
        /// <summary>
        /// Writes to a fixed temporary file first, so the source file stays open for reading
        /// entries while the new archive is built. After that the reader is disposed to release the
        /// source file, and the temporary file is copied over it.
        /// </summary>
        public void SaveWithProgress(ProgressHandlerInf progressHandler)
        {
            string tempFile = Path.Combine(Settings.GetTemporaryFilePath(), "打包\\TempSave.tmp");
            if (File.Exists(tempFile))
                File.Delete(tempFile);

            SaveWithProgress(tempFile, progressHandler);

            if (gsFileDataReader != null)
                gsFileDataReader.Dispose();

            File.Copy(tempFile, FileName, true);
        }

        public void Save(string saveFileName)
        {
            SaveWithProgress(saveFileName, null);
        }
        /// <summary>
        /// Each entry with IncludeToArchive set is extracted first if needed and then handed to the
        /// creator. Excluded entries are skipped but still advance the progress counter.
        /// </summary>
        public void SaveWithProgress(string saveFileName, ProgressHandlerInf progressHandler)
        {
            using (GSFileCreator gsFileCreator = new GSFileCreator(saveFileName))
            {
                if (progressHandler != null) 
                    progressHandler.MainInit(3, "提取文件");
                if (progressHandler != null) 
                    progressHandler.SubInit(ContentFileList.Count, "读取文件数据模块");

                if (progressHandler != null) 
                    progressHandler.SubProgress(0, "复制文件头数据");
                gsFileCreator.FileInfoChunkHeader.ChunkType = FileInfoChunkHeader.ChunkType;
                gsFileCreator.ResourceInfoChunkHeader.ChunkType = ResourceInfoChunkHeader.ChunkType;
                gsFileCreator.FileDataChunkHeader.ChunkType = FileDataChunkHeader.ChunkType;
                gsFileCreator.BasePath = baseFolderName;

                // A footer is written only for non-empty text, and its size is the text's
                // character count.
                if (!string.IsNullOrEmpty(footNote))
                {
                    gsFileCreator.FooterChunkHeader.ChunkType = footerChunkHeader.ChunkType;
                    gsFileCreator.FooterChunkHeader.ChunkSize = footNote.Length;
                    gsFileCreator.FootNote = footNote;
                }

                int i = 0;
                foreach (GSContentFile gsFileContent in ContentFileList)
                {
                    i++;

                    if (progressHandler != null) 
                        progressHandler.SubProgress(i, "准备文件 [" + i + "] " + gsFileContent.FileNameAndPath);
                    if (gsFileContent.IncludeToArchive)
                    {
                        if (!gsFileContent.Extracted)
                            gsFileContent.Extract();
                        gsFileCreator.AddFile(gsFileContent);
                    }
                }

                gsFileCreator.Create(progressHandler);
                gsFileCreator.Close();
            }
        }

        /// <summary>
        /// Removes one leading separator so that GetFolderForPath splits the first segment
        /// correctly. For example, "\data\x.bin" is stored as "data\x.bin".
        /// </summary>
        public GSContentFile AddContentFile(long contentChunkType, string contentFileType, string fileNameAndPath, string localFileName)
        {
            if (fileNameAndPath.StartsWith(Path.DirectorySeparatorChar.ToString()))
                fileNameAndPath = fileNameAndPath.Remove(0, 1);

            GSContentFile gsContentFile = new GSContentFile(this, contentChunkType, contentFileType, fileNameAndPath, localFileName);
            ContentFileList.Add(gsContentFile);

            InsertToFolderPath(gsContentFile);
            return gsContentFile;
        }

        /// <summary>
        /// Places the entry straight into the given folder without any path lookup, and does not
        /// strip a leading separator from the name.
        /// </summary>
        public GSContentFile AddContentFile(long contentChunkType, string contentFileType, GSFolder folderToInsert, string fileNameAndPath, string localFileName)
        {
            GSContentFile gsContentFile = new GSContentFile(this, contentChunkType, contentFileType, fileNameAndPath, localFileName);
            ContentFileList.Add(gsContentFile);

            folderToInsert.ContentFileList.Add(gsContentFile);

            return gsContentFile;
        }

        public int GetImageIndex()
        {
            return 10;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only closes the reader. The object keeps its lists and headers, and Open can be called
        /// again.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion
    }
}
