using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using ComponentAce.Compression.Libs.zlib;
using GSFileLibrary.Events;

namespace GSFileLibrary
{
    /// <summary>
    /// The GSContentFile
    /// </summary>
    public class GSContentFile
    {
        #region  Member Variables

        /// <summary>
        /// The fileHeaderChunkType
        /// </summary>
        private readonly long fileHeaderChunkType;

        /// <summary>
        /// The fileHeaderChunkSize
        /// </summary>
        private readonly long fileHeaderChunkSize;

        /// <summary>
        /// The fileType
        /// </summary>
        private string fileType;

        /// <summary>
        /// The libraryPointer
        /// </summary>
        private readonly long libraryPointer;

        /// <summary>
        /// The uncompressedFileSize
        /// </summary>
        private readonly long uncompressedFileSize;

        /// <summary>
        /// The gsContentSize
        /// </summary>
        private readonly long gsContentSize;

        /// <summary>
        /// The fileName
        /// </summary>
        private string fileName;

        /// <summary>
        /// The filePath
        /// </summary>
        private string filePath;

        /// <summary>
        /// The fileNameAndPath
        /// </summary>
        private string fileNameAndPath;

        /// <summary>
        /// The file
        /// </summary>
        private readonly GSFile file;

        /// <summary>
        /// The gsFileDataReader
        /// </summary>
        private readonly GSFileDataReader gsFileDataReader;

        /// <summary>
        /// The DataChanged
        /// </summary>
        public event EventHandler<GSContentFileDataChangedEventArgs> DataChanged;

        /// <summary>
        /// The extracted
        /// </summary>
        private bool extracted;

        /// <summary>
        /// The extractedFileName
        /// </summary>
        private string extractedFileName;

        /// <summary>
        /// The addedContentFile
        /// </summary>
        private bool addedContentFile;

        /// <summary>
        /// The renamed
        /// </summary>
        private bool renamed;

        /// <summary>
        /// The edited
        /// </summary>
        private bool edited;

        /// <summary>
        /// The originalFileName
        /// </summary>
        private readonly string originalFileName;  // We need this incase we got a file with backslashes in the filename tag

        /// <summary>
        /// The includeToArchive
        /// </summary>
        private bool includeToArchive;

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether [include to archive].
        /// </summary>
        /// <value><c>true</c> if [include to archive]; otherwise, <c>false</c>.</value>
        public bool IncludeToArchive
        {
            get { return includeToArchive; }
            set
            {
                includeToArchive = value;
                FireDataChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="GSContentFile" /> is edited.
        /// </summary>
        /// <value><c>true</c> if edited; otherwise, <c>false</c>.</value>
        public bool Edited
        {
            get { return edited; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="GSContentFile" /> is renamed.
        /// </summary>
        /// <value><c>true</c> if renamed; otherwise, <c>false</c>.</value>
        public bool Renamed
        {
            get { return renamed; }
        }

        /// <summary>
        /// Gets a value indicating whether [added content file].
        /// </summary>
        /// <value><c>true</c> if [added content file]; otherwise, <c>false</c>.</value>
        public bool AddedContentFile
        {
            get { return addedContentFile; }
        }

        /// <summary>
        /// Gets the name of the base folder.
        /// </summary>
        /// <value>The name of the base folder.</value>
        public string BaseFolderName
        {
            get { return file.BaseFolderName; }
        }

        /// <summary>
        /// Gets the gs content size.
        /// </summary>
        /// <value>The gs content size.</value>
        public long GSContentSize
        {
            get
            {
                return gsContentSize;
            }
        }

        /// <summary>
        /// Gets the library pointer.
        /// </summary>
        /// <value>The library pointer.</value>
        public long LibraryPointer
        {
            get
            {
                return libraryPointer;
            }
        }

        /// <summary>
        /// Gets the uncompressed file size.
        /// </summary>
        /// <value>The size of the uncompressed file.</value>
        public long UncompressedFileSize
        {
            get
            {
                return uncompressedFileSize;
            }
        }

        /// <summary>
        /// Gets the type of the file header.
        /// </summary>
        /// <value>The type of the file header.</value>
        public long FileHeaderType
        {
            get
            {
                return fileHeaderChunkType;
            }
        }

        /// <summary>
        /// Gets the size of the file header.
        /// </summary>
        /// <value>The size of the file header.</value>
        public long FileHeaderSize
        {
            get
            {
                return fileHeaderChunkSize;
            }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Gets the name of the file and path.
        /// </summary>
        /// <value>The name of the file and path.</value>
        public string FileNameAndPath
        {
            get
            {
                return fileNameAndPath;
            }
        }

        /// <summary>
        /// Gets the path of the file.
        /// </summary>
        /// <value>The path of the file.</value>
        public string FilePath
        {
            get
            {
                return filePath;
            }
        }

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>The type of the file.</value>
        public string FileType
        {
            get { return fileType; }
            set
            {
                fileType = value;
                FireDataChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="GSContentFile" /> is extracted.
        /// </summary>
        /// <value><c>true</c> if extracted; otherwise, <c>false</c>.</value>
        public bool Extracted
        {
            get { return extracted; }
        }

        /// <summary>
        /// Gets the name of the extracted file.
        /// </summary>
        /// <value>The name of the extracted file.</value>
        public string ExtractedFileName
        {
            get
            {
                return extractedFileName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GSContentFile" /> class.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="gsFileDataReader">The gs file data reader.</param>
        public GSContentFile(GSFile file, GSFileDataReader gsFileDataReader)
        {
            this.file = file;
            edited = false;
            includeToArchive = true;
            addedContentFile = false;
            renamed = false;
            extracted = false;

            var startPosition = gsFileDataReader.Position;
            this.gsFileDataReader = gsFileDataReader;

            fileHeaderChunkType = gsFileDataReader.Long();
            fileHeaderChunkSize = gsFileDataReader.Long();
            fileType = gsFileDataReader.GetDString(4);
            libraryPointer = gsFileDataReader.Long();

            // The pointer read from the header is relative to the position after the fields read
            // so far. Adding the bytes consumed since the header start makes it relative to the
            // header start instead.
            var posDif = gsFileDataReader.Position;
            posDif -= startPosition;

            libraryPointer += posDif;

            uncompressedFileSize = gsFileDataReader.Long();
            gsContentSize = gsFileDataReader.Long();
            // The name takes the rest of the chunk after the four 4-byte fields that follow the
            // size. For example, a chunk size of 144 leaves 128 bytes for the name.
            fileNameAndPath = gsFileDataReader.GetDString(fileHeaderChunkSize - 16);

            // Keeps the name exactly as stored, before forward slashes are turned into local
            // separators.
            originalFileName = fileNameAndPath;
            fileNameAndPath = fileNameAndPath.Replace("/", Path.DirectorySeparatorChar.ToString());

            // An empty name leaves fileName and filePath null, so the later Path and Extract calls
            // need a non-empty name.
            if (!string.IsNullOrEmpty(fileNameAndPath)) fileName = Path.GetFileName(fileNameAndPath);

            if (!string.IsNullOrEmpty(fileNameAndPath)) filePath = Path.GetDirectoryName(fileNameAndPath);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GSContentFile" /> class.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="contentChunkType">Type of the ContentFile chunk.</param>
        /// <param name="contentFileType">Type of the content file.</param>
        /// <param name="fileNameAndPath">The file name and path within the archive.</param>
        /// <param name="localFileName">Name of the local file.</param>
        public GSContentFile(GSFile file, long contentChunkType, string contentFileType, string fileNameAndPath, string localFileName)
        {
            this.file = file;
            edited = false;
            includeToArchive = true;
            addedContentFile = true;
            renamed = false;
            extracted = true;
            extractedFileName = localFileName;

            fileHeaderChunkType = contentChunkType;
            // An added entry has no stored header yet. It gets a chunk size of 144, the packed
            // size and pointer are -1, and it counts as already extracted to its local file.
            fileHeaderChunkSize = 144;
            fileType = contentFileType;
            libraryPointer = -1;
            var fileInfo = new FileInfo(localFileName);
            uncompressedFileSize = fileInfo.Length;
            gsContentSize = -1;
            this.fileNameAndPath = fileNameAndPath;
            this.fileNameAndPath = this.fileNameAndPath.Replace("/", Path.DirectorySeparatorChar.ToString());

            originalFileName = this.fileNameAndPath;

            if (!string.IsNullOrEmpty(this.fileNameAndPath)) fileName = Path.GetFileName(this.fileNameAndPath);

            if (!string.IsNullOrEmpty(this.fileNameAndPath)) filePath = Path.GetDirectoryName(this.fileNameAndPath);
        }

        /// <summary>
        /// Fires the data changed.
        /// </summary>
        private void FireDataChanged()
        {
            if (DataChanged != null) DataChanged(this, new GSContentFileDataChangedEventArgs(this));
        }

        /// <summary>
        /// Searches the file content.
        /// </summary>
        /// <param name="searchValue">The search value.</param>
        /// <param name="searchContentFileFound">The search content file found.</param>
        /// <returns>System.Boolean.</returns>
        private bool SearchFileContent(string searchValue, EventHandler<GSSearchContentFileFoundEventArgs> searchContentFileFound)
        {
            var foundValue = false;
            var fileText = new StringBuilder();
            using (var fileStream = new FileStream(extractedFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var binaryReader = new BinaryReader(fileStream))
                do
                {
                    // Keeps a sliding window of at most about 400K chars: once the buffer reaches
                    // 300K, the oldest 100K are dropped before the next read. The kept overlap
                    // lets a match across a read boundary still be found.
                    if (fileText.Length >= 300 * 1024) fileText = fileText.Remove(0, 100 * 1024);

                    // Reads chars through the reader's default UTF-8 decoding, so the window is
                    // measured in characters, not bytes.
                    var buffer = binaryReader.ReadChars(100 * 1024);
                    fileText.Append(buffer);

                    if (!fileText.ToString().ToLower().Contains(searchValue.ToLower())) continue;

                    var contentIndex = fileText.ToString().ToLower().IndexOf(searchValue.ToLower());
                    var contentChars = 1024;

                    // Takes up to 1024 chars starting at the match, cut short at the end of the
                    // buffered text.
                    if (contentChars > fileText.Length - contentIndex) contentChars = fileText.Length - contentIndex;

                    var content = fileText.ToString().Substring(contentIndex, contentChars);
                    if (searchContentFileFound != null) searchContentFileFound(this, new GSSearchContentFileFoundEventArgs(file, this, content));
                    foundValue = true;

                    break; // we only search for the first occurence within the file
                }
                while (fileStream.Position < fileStream.Length);

            return foundValue;
        }

        /// <summary>
        /// Searches the specified search value.
        /// </summary>
        /// <param name="searchValue">The search value.</param>
        /// <param name="searchContentFileFound">The search content file found.</param>
        /// <returns>System.Boolean.</returns>
        public bool Search(string searchValue, EventHandler<GSSearchContentFileFoundEventArgs> searchContentFileFound)
        {
            var foundValue = false;
            // A match on the name reports null content and skips the content search. Only
            // ".script" entries are searched inside, and they are extracted first if needed.
            if (fileNameAndPath.ToLower().Contains(searchValue.ToLower()))
            {
                if (searchContentFileFound != null) searchContentFileFound(this, new GSSearchContentFileFoundEventArgs(file, this, null));
                foundValue = true;
            }
            else
                switch (Path.GetExtension(fileName).ToLower())
                {
                    case ".script":
                        if (!Extracted) Extract();

                        foundValue = SearchFileContent(searchValue, searchContentFileFound);
                        break;
                }

            return foundValue;
        }

        /// <summary>
        /// Gets the index of the image.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public int GetImageIndex()
        {
            // The checks run in priority order, so an added entry shows 7 even when it is also
            // excluded or edited.
            if (AddedContentFile) return 7;

            if (!IncludeToArchive) return 6;

            if (renamed) return 5;

            if (Edited) return 4;

            if (Extracted) return 1;

            return 0;
        }

        /// <summary>
        /// Renames the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Rename(string fileName)
        {
            renamed = true;
            // The new name is stored as given, without replacing forward slashes, unlike the
            // constructors.
            fileNameAndPath = fileName;

            if (!string.IsNullOrEmpty(fileNameAndPath)) this.fileName = Path.GetFileName(fileNameAndPath);

            if (!string.IsNullOrEmpty(fileNameAndPath)) filePath = Path.GetDirectoryName(fileNameAndPath);

            FireDataChanged();
        }

        /// <summary>
        /// Edits this instance.
        /// </summary>
        public void Edit()
        {
            // Extracts first so there is a local file to open. Opening it with the shell's default
            // program marks the entry as edited even if nothing is changed.
            if (!extracted) Extract();

            edited = true;
            FileHelper.OpenWithDesktop(extractedFileName);
            FireDataChanged();
        }

        /// <summary>
        /// Extracts this instance.
        /// </summary>
        /// <returns>String.</returns>
        public string Extract()
        {
            return Extract(Path.Combine(Settings.GetTemporaryFilePath(), "提取"), true);
        }

        /// <summary>
        /// Extracts the specified folder path.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <param name="createSubFolders">if set to <c>true</c> [create sub folders].</param>
        /// <returns>System.String.</returns>
        public string Extract(string folderPath, bool createSubFolders)
        {
            // Added entries already point at their local file, so nothing is written. Edited is
            // still reset and the existing extracted name is returned.
            if (!addedContentFile)
            {
                var folderName = folderPath;
                if (!Directory.Exists(folderName)) Directory.CreateDirectory(folderName);

                if (createSubFolders)
                {
                    folderName = Path.Combine(folderName, FilePath);
                    // Stored paths can contain ".." or rooted parts. This check stops the combined
                    // folder from escaping folderPath, and the check on the full file name does
                    // the same for the final file.
                    if (!IsInsideFolder(folderPath, folderName))
                    {
                        throw new Exception(string.Format("文件路径 {0} 超出提取目录 {1}.", fileNameAndPath, folderPath));
                    }

                    if (!Directory.Exists(folderName)) Directory.CreateDirectory(folderName);
                }

                var fileName = Path.Combine(folderName, this.fileName);
                if (!IsInsideFolder(folderPath, fileName))
                {
                    throw new Exception(string.Format("文件路径 {0} 超出提取目录 {1}.", fileNameAndPath, folderPath));
                }

                gsFileDataReader.Position = libraryPointer;
                // The stored bytes are copied to a temporary file first. If its length differs
                // from the size in the header, the data is short or corrupt, so extraction stops
                // before touching the target.
                var tmpFileName = gsFileDataReader.WriteToTemporaryFile(gsContentSize);

                var fileInfo = new FileInfo(tmpFileName);
                if (fileInfo.Length != gsContentSize)
                {
                    throw new Exception(string.Format("提取文件类型 {0} 不符合文件头显示的数据大小 {1}.", fileInfo.Length, gsContentSize));
                }

                if (File.Exists(fileName)) File.Delete(fileName);

                // Writing through ZOutputStream without a compression level inflates the stored
                // data into the output file.
                using (var outStream = new FileStream(fileName, FileMode.Create))
                using (var tmpFileStream = new FileStream(tmpFileName, FileMode.Open))
                using (var zOutputStream = new ZOutputStream(outStream))
                    FileHelper.CopyStream(tmpFileStream, zOutputStream);

                extracted = true;
                extractedFileName = fileName;
            }

            // A fresh extract overwrites any local changes, so the edited flag is cleared.
            edited = false;

            FireDataChanged();

            return extractedFileName;
        }

        /// <summary>
        /// Determines whether the path lies within the base folder.
        /// </summary>
        /// <param name="baseFolder">The base folder.</param>
        /// <param name="path">The path.</param>
        /// <returns>System.Boolean.</returns>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            var separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Both paths are made full and given exactly one trailing separator. This stops a
            // sibling such as "out2" from passing as inside "out", and lets the base folder itself
            // count as inside. The comparison ignores case.
            var basePath = Path.GetFullPath(baseFolder).TrimEnd(separators) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path).TrimEnd(separators) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Extracts the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>System.String.</returns>
        public string Extract(string fileName)
        {
            // Writes to the exact path given, with none of the folder-containment checks done by
            // the folder overload.
            if (!addedContentFile)
            {
                gsFileDataReader.Position = libraryPointer;
                var tmpFileName = gsFileDataReader.WriteToTemporaryFile(gsContentSize);

                var fileInfo = new FileInfo(tmpFileName);
                if (fileInfo.Length != gsContentSize)
                {
                    throw new Exception(string.Format("提取文件类型 {0} 不符合文件头显示的数据大小 {1}.", fileInfo.Length, gsContentSize));
                }

                if (File.Exists(fileName)) File.Delete(fileName);

                using (var outStream = new FileStream(fileName, FileMode.Create))
                using (var tmpFileStream = new FileStream(tmpFileName, FileMode.Open))
                using (var zOutputStream = new ZOutputStream(outStream))
                    FileHelper.CopyStream(tmpFileStream, zOutputStream);

                extracted = true;
                extractedFileName = fileName;
            }

            edited = false;

            FireDataChanged();

            return extractedFileName;
        }
    }
}
