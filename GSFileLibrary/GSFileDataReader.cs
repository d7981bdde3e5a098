/*
 * Reads little-endian fields from a binary file through one BinaryReader. Int takes 2 bytes, Long
 * takes 4, IdString and GetDString read fixed-length text, and WriteToTemporaryFile copies raw
 * bytes out to a fixed temporary file. Every read advances the shared position, so fields must be
 * read in the order they were written, or the caller must seek with Position. The file-name
 * constructor opens the stream and prepares the temporary folder; Close or Dispose releases the
 * reader and then the stream.
 */
using System;
using System.IO;
using System.Text;

namespace GSFileLibrary
{
    //=========================================================================================
    public class GSFileDataReader : IDisposable
    {
        private BinaryReader binaryReader;
        private FileStream fileStream;
        private string temporaryFilePath;
        private string temporaryFileName;

        //-----------
        public GSFileDataReader(string fileName)
        {
            this.fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            this.binaryReader = new BinaryReader(fileStream);
            this.temporaryFilePath = Settings.GetTemporaryFilePath();
            // Every extraction reuses this one name, so each WriteToTemporaryFile call deletes the
            // previous result; use the returned file before the next call.
            this.temporaryFileName = Path.Combine(temporaryFilePath, "ExtractedData.tmp");
            if (!Directory.Exists(temporaryFilePath)) Directory.CreateDirectory(temporaryFilePath);
        }

        //-----------
        public void Close()
        {
            if (binaryReader != null)
            {
                binaryReader.Close();
                // Closing the BinaryReader also closes the stream beneath it; nulling both fields
                // lets Close run again without effect.
                binaryReader = null;
            }
            if (fileStream != null)
            {
                fileStream.Dispose();
                fileStream = null;
            }
        }

        //-----------
        public long Length
        {
            get
            {
                return (fileStream.Length);
            }
        }

        //-----------
        public long Position
        {
            get
            {
                return (fileStream.Position);
            }
            set
            {
                fileStream.Position = value;
            }
        }

        //-----------
        public bool IdString(string value)
        {
            bool isValid = true;
            // Reads value.Length characters, so the stream advances even when the check fails. If
            // the stream ends early, the missing characters count as a mismatch.
            string idString = IdString(value.Length);

            for (int count = 0; count < value.Length; count++)
            {
                if (count >= idString.Length || value[count] != idString[count])
                {
                    isValid = false;
                }
            }
            return (isValid);
        }

        public string IdString(int length)
        {
            // ReadChars decodes with the reader's encoding, UTF-8 for a reader built on a file
            // name, and returns fewer characters at the end of the stream.
            char[] tempCharArray = binaryReader.ReadChars(length);
            StringBuilder tempStringBuilder = new StringBuilder();
            tempStringBuilder.Append(tempCharArray);
            return (tempStringBuilder.ToString());
        }

        public GSFileDataReader(BinaryReader binaryReader)
        {
            // Only the reader is set. Length, Position and WriteToTemporaryFile need the stream
            // and temporary name that the file-name constructor sets.
            this.binaryReader = binaryReader;
        }

        public int Int()
        {
            // Two bytes read as a signed short and widened to int: bytes FF FF give -1.
            return (binaryReader.ReadInt16());
        }

        public byte Byte()
        {
            return (binaryReader.ReadByte());
        }

        public string WriteToTemporaryFile(long byteCount)
        {
            if (File.Exists(temporaryFileName)) File.Delete(temporaryFileName);
            using (FileStream fileStream = new FileStream(temporaryFileName, FileMode.CreateNew, FileAccess.Write, FileShare.Read))
            {
                using (BinaryWriter tempBinaryWriter = new BinaryWriter(fileStream, System.Text.Encoding.Default))
                {
                    // Copies from the current position in 102400-byte blocks; 250000 bytes are
                    // read as 102400, 102400 and 45200. The counter advances by the size
                    // requested, so a stream that ends early yields a shorter file.
                    if (byteCount >= 102400)
                    {
                        for (long count = 0; count < byteCount; )
                        {
                            if ((count + 102400) <= byteCount)
                            {
                                byte[] byteData = Bytes(102400);
                                tempBinaryWriter.Write(byteData);
                                tempBinaryWriter.Flush();
                                count += 102400;
                            }
                            else
                            {
                                int lastByteCount = System.Convert.ToInt32(byteCount - count);
                                byte[] lastByteData = Bytes(lastByteCount);
                                tempBinaryWriter.Write(lastByteData);
                                tempBinaryWriter.Flush();
                                count += lastByteCount;
                            }
                        }
                    }
                    else
                    {
                        byte[] byteData = Bytes(System.Convert.ToInt32(byteCount));
                        tempBinaryWriter.Write(byteData);
                        tempBinaryWriter.Flush();
                    }
                }
            }
            return (temporaryFileName);
        }

        public byte[] Bytes(int count)
        {
            return (binaryReader.ReadBytes(count));
        }

        public long Long()
        {
            // Four bytes read as a signed 32-bit value and widened to long: bytes FF FF FF FF give
            // -1.
            return (binaryReader.ReadInt32());
        }

        public string GetDString(long stringSize)
        {
            byte[] data = binaryReader.ReadBytes(System.Convert.ToInt32(stringSize));
            string returnValue = System.Text.Encoding.Default.GetString(data);
            // Removes every NUL, not only trailing padding, so "AB\0\0" and "A\0B" both become
            // "AB". The size passes through Convert.ToInt32, which throws above int.MaxValue.
            if (returnValue.IndexOf('\0') >= 0) returnValue = returnValue.Replace('\0'.ToString(), "");
            return (returnValue);
        }
        public void Dispose()
        {
            Close();
        }
    }
}
