/*
 * Stages one local file for a packed library. Compress writes a compressed copy into a temporary
 * folder and records its name and size. WriteHeader then emits a fixed-layout entry header, and
 * WriteFileData copies the compressed bytes, both through the shared GSFileDataWriter. Compress
 * must run first, because both other methods read the name and size it sets. LibraryPointer goes
 * into the header, so it should be set before WriteHeader.
 */
using System;
using System.IO;

namespace GSFileLibrary
{
    public class GSPackingFile
    {
        const long
            STRINGSIZE = 128;
        const long
            HEADERSIZE = 152;

        string
            localFileName;

        string
             resourceFileName;

        string
            fileType;

        FileInfo
            localFileInfo;

        long
            compressedFileSize;

        long
            libraryPointer;

        string
            compressedFileName;

        GSFileDataWriter
            gsFileDataWriter;

        /// <summary>
        /// Once true, later Compress calls return the cached file name without compressing again.
        /// </summary>
        bool
            compressed;

        public GSPackingFile(GSFileDataWriter gsFileDataWriter, string localFileName, string resourceFileName, string fileType)
        {
            this.gsFileDataWriter = gsFileDataWriter;
            this.localFileName = localFileName;
            this.resourceFileName = resourceFileName;
            this.fileType = fileType;
            this.localFileInfo = new FileInfo(this.localFileName);
        }

        public long HeaderSize
        {
            get { return HEADERSIZE; }
        }

        public long LibraryPointer
        {
            get { return this.libraryPointer; }
            set { this.libraryPointer = value; }
        }

        public bool Compressed
        {
            get { return this.compressed; }
        }

        public string CompressedFileName
        {
            get { return this.compressedFileName; }
        }

        public long CompressedFileSize
        {
            get { return this.compressedFileSize; }
        }

        public long UncompressedFileSize
        {
            get
            {
                // FileInfo.Length throws if the local file does not exist.
                return this.localFileInfo.Length;
            }
        }

        public string LocalFileInfo
        {
            get { return this.localFileInfo.ToString(); }
        }

        public string LocalFileName
        {
            get { return this.localFileName; }
        }

        public string ResourceFileName
        {
            get { return this.resourceFileName; }
        }

        public string FileType
        {
            get { return this.fileType; }
        }

        public void WriteHeader()
        {
            this.gsFileDataWriter.Long(0x1120000);
            this.gsFileDataWriter.Long(144);
            // The file type and the resource name use fixed field widths, 4 and STRINGSIZE, passed
            // to WriteDString.
            this.gsFileDataWriter.WriteDString(this.fileType, 4);
            this.gsFileDataWriter.Long(this.libraryPointer);
            // This is the original length; the compressed size that follows stays 0 until Compress
            // has run.
            this.gsFileDataWriter.Long(this.UncompressedFileSize);
            this.gsFileDataWriter.Long(this.compressedFileSize);
            // Backslashes become slashes, so data\a.txt is stored as data/a.txt.
            this.gsFileDataWriter.WriteDString(this.resourceFileName.Replace("\\", "/"), STRINGSIZE);
        }

        public void WriteFileData()
        {
            long fileSize = this.gsFileDataWriter.WriteFromFile(this.compressedFileName);
            // A byte count that differs from the size recorded by Compress throws and stops the
            // write.
            if (fileSize != this.compressedFileSize)
                throw new Exception("写入的文件大小不符合压缩文件大小。");
        }

        public string Compress()
        {
            if (!this.compressed)
            {
                // The resource name is appended below a fixed temporary subfolder, keeping its
                // relative path; a rooted resource name would replace that prefix under
                // Path.Combine.
                this.compressedFileName = Path.Combine(Settings.GetTemporaryFilePath(), "打包\\压缩");
                this.compressedFileName = Path.Combine(this.compressedFileName, this.resourceFileName);
                // The returned compressed length feeds the header and the WriteFileData check.
                this.compressedFileSize = this.gsFileDataWriter.CompressFile(this.localFileName, this.compressedFileName);
                this.compressed = true;
            }
            return this.compressedFileName;
        }
    }
}
