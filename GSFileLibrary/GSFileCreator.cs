/*
 * Builds a packed archive file. Callers queue local files with AddFile, then Create compresses
 * each one, computes every offset and size up front, and streams the header, per-file headers,
 * data and optional footnote through one shared writer. Prepare and GetMainHeaderSize must size
 * exactly what Create writes, in the same order, because Create compares the finished file length
 * against the computed total and throws on a mismatch. The writer is opened in the constructor and
 * released by Close or Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace GSFileLibrary
{
    public class GSFileCreator : IDisposable
    {
        /// <summary>
        /// Opened on fileName in the constructor and passed to each GSPackingFile, so all headers
        /// and data go into one stream in list order.
        /// </summary>
        GSFileDataWriter gsFileDataWriter;

        string fileName;
        string headerId;
        /// <summary>
        /// Set only by Prepare, starting from zero. It counts the file minus its first 8 bytes (the
        /// id and this size field), which is the value Create writes after the id.
        /// </summary>
        long fileSize;
        GSChunkHeader fileInfoChunkHeader;
        GSChunkHeader resourceInfoChunkHeader;
        GSChunkHeader fileDataChunkHeader;
        GSChunkHeader footerChunkHeader;
        string footNote;

        List<GSPackingFile> packingFileList;

        string basePath;

        /// <summary>
        /// Each chunk header gets a fixed type code here. FootNote and BasePath start null, so
        /// their blocks are written only if set before Create.
        /// </summary>
        public GSFileCreator(string fileName)
            : base()
        {
            packingFileList = new List<GSPackingFile>();

            this.fileName = fileName;
            this.headerId = "GS10";

            this.fileInfoChunkHeader = new GSChunkHeader();
            this.fileInfoChunkHeader.ChunkType = 16777216;

            this.fileDataChunkHeader = new GSChunkHeader();
            this.fileDataChunkHeader.ChunkType = 18874368;

            this.footerChunkHeader = new GSChunkHeader();
            this.footerChunkHeader.ChunkType = 1;

            this.resourceInfoChunkHeader = new GSChunkHeader();
            this.resourceInfoChunkHeader.ChunkType = 17825792;

            this.footNote = null;
            this.basePath = null;

            gsFileDataWriter = new GSFileDataWriter(this.fileName);
        }

        public string FootNote
        {
            get
            {
                return footNote;
            }
            set
            {
                footNote = value;
            }
        }

        public string BasePath
        {
            get
            {
                return basePath;
            }
            set
            {
                basePath = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        public GSChunkHeader FileInfoChunkHeader
        {
            get
            {
                return fileInfoChunkHeader;
            }
        }

        public GSChunkHeader ResourceInfoChunkHeader
        {
            get
            {
                return resourceInfoChunkHeader;
            }
        }

        public GSChunkHeader FileDataChunkHeader
        {
            get
            {
                return fileDataChunkHeader;
            }
        }

        public GSChunkHeader FooterChunkHeader
        {
            get
            {
                return footerChunkHeader;
            }
        }

        public string HeaderId
        {
            get
            {
                return headerId;
            }
        }

        public long FileSize
        {
            get
            {
                return fileSize;
            }
        }

        public long FileCount
        {
            get
            {
                return packingFileList.Count;
            }
        }

        /// <summary>
        /// Must run after every file is compressed, because each offset depends on
        /// CompressedFileSize.
        /// </summary>
        void Prepare()
        {
            long currentPointer = this.GetMainHeaderSize();

            foreach (GSPackingFile gsPackingFile in packingFileList)
            {
                currentPointer += gsPackingFile.HeaderSize;
            }

            // The resource info chunk size is every byte counted so far minus 24 bytes at the
            // start.
            resourceInfoChunkHeader.ChunkSize = currentPointer - 24;

            currentPointer += this.fileDataChunkHeader.Size;

            Trace.WriteLine(string.Format("文件内容开始于 {0}", currentPointer));

            fileSize += currentPointer;

            // Library pointers are stored 16 below the absolute data offset and advance by each
            // compressed size in list order, the same order WriteFileData uses. For example, if
            // data starts at 216 and the first file compresses to 500 bytes, the first pointer is
            // 200 and the second is 700.
            long dataPointer = currentPointer - 16;
            long totalDataLength = 0;

            foreach (GSPackingFile gsPackingFile in packingFileList)
            {
                Trace.WriteLine(string.Format("打包文件 {0} 库指针 {1}", gsPackingFile.ResourceFileName, dataPointer));

                gsPackingFile.LibraryPointer = dataPointer;
                dataPointer += gsPackingFile.CompressedFileSize;
                fileSize += gsPackingFile.CompressedFileSize;
                totalDataLength += gsPackingFile.CompressedFileSize;
            }

            fileDataChunkHeader.ChunkSize = totalDataLength - 16;

            if (!string.IsNullOrEmpty(footNote))
            {
                fileSize += 8 + footNote.Length;
            }

            // Drops the leading id and size field, so the stored size plus 8 equals the real
            // length checked at the end of Create.
            fileSize -= 8;

            // The file info chunk covers neither its 8 preceding bytes nor the footnote block.
            fileInfoChunkHeader.ChunkSize = fileSize - 8;

            if (!string.IsNullOrEmpty(footNote))
            {
                fileInfoChunkHeader.ChunkSize -= (8 + footNote.Length);
            }
        }

        /// <summary>
        /// Sums the bytes Create writes before the per-file headers. Each term mirrors one write
        /// there, with every Long counted as 4 bytes.
        /// </summary>
        long GetMainHeaderSize()
        {
            long result = 0;

            result += 4;    // "GS10"
            result += 4;    // 总文件大小

            result += fileInfoChunkHeader.Size;
            result += resourceInfoChunkHeader.Size;

            result += 4;    // 文件数量

            // The base path block is a 4-byte id, a 4-byte length and the path padded to 128
            // bytes.
            if (!string.IsNullOrEmpty(basePath))
                result += 128 + 8;

            Trace.WriteLine(string.Format("计算的文件头大小 {0}", result));

            return result;
        }

        /// <summary>
        /// Reports three stages: compressing, writing headers and writing data. The progress
        /// handler may be null.
        /// </summary>
        public void Create(ProgressHandlerInf progressHandler)
        {
            int progress = 0;

            if (progressHandler != null)
                progressHandler.MainProgress(1, "准备文件头和文件数据");

            if (progressHandler != null)
                progressHandler.SubInit(this.packingFileList.Count, "准备文件头和文件数据");

            foreach (GSPackingFile gsPackingFile in packingFileList)
            {
                progress++;

                if (progressHandler != null)
                    progressHandler.SubProgress(progress, "压缩文件 [" + progress + "] " + gsPackingFile.LocalFileName);

                // Files that are already compressed are skipped.
                if (!gsPackingFile.Compressed)
                {
                    gsPackingFile.Compress();
                }
            }

            // Must come after compression and before any write, since the header carries fileSize
            // and chunk sizes that Prepare computes.
            Prepare();

            // 写入标志符 "GS10"
            gsFileDataWriter.IdString(headerId);

            // 写入文件总大小
            gsFileDataWriter.Long(fileSize);

            // 写入文件信息块
            fileInfoChunkHeader.Write(gsFileDataWriter);

            // 写入资源信息块
            resourceInfoChunkHeader.Write(gsFileDataWriter);

            // 写入文件数量
            gsFileDataWriter.Long(this.packingFileList.Count);

            if (!String.IsNullOrEmpty(this.basePath))
            {
                // 假如有路径，则写入路径ID
                gsFileDataWriter.Long(18022400);

                // 路径 ID大小
                gsFileDataWriter.Long(128);

                // 路径
                gsFileDataWriter.WriteDString(this.basePath, 128);
            }

            progress = 0;

            if (progressHandler != null)
                progressHandler.MainProgress(2, "写入文件头");

            if (progressHandler != null)
                progressHandler.SubInit(this.packingFileList.Count, "写入文件头");

            foreach (GSPackingFile packingFile in this.packingFileList)
            {
                progress++;

                if (progressHandler != null)
                    progressHandler.SubProgress(progress, "写入文件头 [" + progress + "] " + packingFile.CompressedFileName);

                // 写入每个文件的文件头
                packingFile.WriteHeader();
            }

            // Written between the per-file headers and their data, at the point where Prepare
            // added its Size.
            fileDataChunkHeader.Write(gsFileDataWriter);

            progress = 0;

            if (progressHandler != null)
                progressHandler.MainProgress(3, "写入文件数据");

            if (progressHandler != null)
                progressHandler.SubInit(this.packingFileList.Count, "写入文件数据");

            foreach (GSPackingFile packingFile in this.packingFileList)
            {
                progress++;

                if (progressHandler != null)
                    progressHandler.SubProgress(progress, "写入文件数据 " + progress);

                // 写入每个文件的内容
                packingFile.WriteFileData();
            }

            // The footnote block is a type value of 1, the length and the text. Prepare counted it
            // as 8 plus the character count.
            if (!String.IsNullOrEmpty(footNote))
            {
                gsFileDataWriter.Long(1);

                gsFileDataWriter.Long(footNote.Length);

                gsFileDataWriter.WriteDString(footNote);
            }

            // Flushing before measuring puts the buffered bytes in the file. A length mismatch
            // means the sizing in Prepare and the writes here disagree.
            gsFileDataWriter.Flush();

            FileInfo fileInfo = new FileInfo(fileName);

            if (fileInfo.Length != fileSize + 8)
            {
                throw new Exception("创建的文件大小不符合计算的文件大小。" + Environment.NewLine + "文件大小：" + fileInfo.Length + Environment.NewLine + "计算的文件大小：" + (fileSize + 8));
            }
        }
        
        public void AddFile(GSContentFile gsContentFile)
        {
            // Uses the content file's extracted file as the local source and its stored path as
            // the resource name.
            packingFileList.Add(new GSPackingFile(this.gsFileDataWriter, gsContentFile.ExtractedFileName, gsContentFile.FileNameAndPath, gsContentFile.FileType));
        }
        public void AddFile(string localFileName, string resourceFileName, string fileType)
        {
            packingFileList.Add(new GSPackingFile(this.gsFileDataWriter, localFileName, resourceFileName, fileType));
        }
        /// <summary>
        /// Releases the writer opened in the constructor; Dispose calls this.
        /// </summary>
        public void Close()
        {
            if (gsFileDataWriter != null)
            {
                this.gsFileDataWriter.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
