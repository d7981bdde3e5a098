/*
 * Writes the little-endian fields that GSFileDataReader reads: Int writes 2 bytes, Long writes 4,
 * and the string methods write code-page bytes with no length prefix. The constructor always
 * starts a new, empty file. Writes go to the current Position, which a caller can move back to
 * overwrite earlier bytes. WriteFromFile appends another file's contents to this one. CompressFile
 * writes a zlib-compressed copy to a separate file and does not touch this writer's file.
 */
using System;
using System.IO;
using ComponentAce.Compression.Libs.zlib;

namespace GSFileLibrary
{
    public class GSFileDataWriter
    {
        // Member
        private BinaryWriter binaryWriter;
        private FileStream fileStream;

        // Costruttore
        public GSFileDataWriter(string fileName)
        {
            // CreateNew fails on an existing file, so any old file is deleted first.
            if (File.Exists(fileName)) File.Delete(fileName);
            fileStream = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
            binaryWriter = new BinaryWriter(fileStream);
        }
        // Chiusura
        public void Close()
        {
            if (binaryWriter != null)
            {
                binaryWriter.Flush();
                // Closing the BinaryWriter also closes fileStream; nulling the fields lets Close
                // run again without effect.
                binaryWriter.Close();
                binaryWriter = null;
            }
            if (fileStream != null)
            {
                fileStream.Dispose();
                fileStream = null;
            }
        }
        // Lunghezza del file
        public long Length
        {
            get
            {
                return (fileStream.Length);
            }
        }
        // Posizione attuale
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
        public void IdString(string id)
        {
            // No length or terminator is written, so the reading side must know the length. For
            // ASCII identifiers, both sides use one byte per character.
            byte[] data = System.Text.Encoding.Default.GetBytes(id.ToCharArray());
            binaryWriter.Write(data);
        }
        public void Int(short intValue)
        {
            binaryWriter.Write(intValue);
        }
        // Scrive un byte
        public void Byte(byte byteData)
        {
            binaryWriter.Write(byteData);
        }
        public void Bytes(byte[] byteData)
        {
            binaryWriter.Write(byteData);
        }
        public void Long(long data)
        {
            // The cast keeps the low 32 bits: 4294967295 is written as FF FF FF FF, and Long reads
            // it back as -1.
            binaryWriter.Write((int)data);
        }
        // Scrive una stringa con terminatore
        public void WriteDString(string data)
        {
            byte[] byteData = System.Text.Encoding.Default.GetBytes(data.ToCharArray());
            // Only the encoded bytes are written; no terminator or length follows them.
            binaryWriter.Write(byteData);
        }
        // Write a string with '/0' to string byte count  (stringSize)
        public void WriteDString(string data, long stringSize)
        {
            byte[] byteData = System.Text.Encoding.Default.GetBytes(data.ToCharArray());
            // The encoded bytes are cut to stringSize, so the field never grows past its size.
            binaryWriter.Write(byteData, 0, (int)Math.Min(byteData.Length, stringSize));

            // Padding is counted in encoded bytes, so a multibyte code page fills the field to
            // exactly stringSize. BinaryWriter.Write(char) writes one byte per '\0' here.
            long diffSize = stringSize - byteData.Length;
            // "ABC" with stringSize 8 writes 3 bytes and five zero bytes; a 10-byte string gives
            // diffSize -2, so nothing follows its first 8 bytes.
            if (diffSize > 0)
            {
                for (long count = 1; count <= diffSize; count++)
                    binaryWriter.Write('\0');
            }
        }
        public long WriteFromFile(string fileName)
        {
            long returnValue = fileStream.Length;
            using (FileStream tempFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                FileHelper.CopyStream(tempFileStream, fileStream);
            }
            // Returns the growth in length. That equals the bytes copied only when Position was at
            // the end; copying over existing bytes counts just the part past the old end.
            return (fileStream.Length - returnValue);
        }
        public long CompressFile(string inputFileName, string outputFileName)
        {
            // The full path is used, so a bare name resolves to the current folder.
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(outputFileName)))) Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outputFileName)));
            if (File.Exists(outputFileName)) File.Delete(outputFileName);

            using (FileStream tempOutputFileStream = new FileStream(outputFileName, FileMode.CreateNew, FileAccess.Write, FileShare.Read))
            {
                using (FileStream tempInputFileStream = new FileStream(inputFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (ZOutputStream tempZOutputStream = new ZOutputStream(tempOutputFileStream, 9))
                    {
                        // The using blocks close the zlib stream before the size is read, so the
                        // returned length includes its final bytes.
                        FileHelper.CopyStream(tempInputFileStream, tempZOutputStream);
                    }
                }
            }
            FileInfo tempOutputFileInfo = new FileInfo(outputFileName);
            return (tempOutputFileInfo.Length);
        }
        public void Flush()
        {
            binaryWriter.Flush();
            fileStream.Flush();
        }
        public void Dispose()
        {
            Close();
        }
    }
}
