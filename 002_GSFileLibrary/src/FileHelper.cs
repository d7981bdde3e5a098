using System.IO;
using ComponentAce.Compression.Libs.zlib;

namespace GSFileLibrary
{
    /// <summary>
    /// Description of FileHelper.	
    /// </summary>
    public abstract class FileHelper
    {
        /// <summary>
        /// Copies until Read returns 0, in 100 KB blocks, flushing after each block; neither stream
        /// is closed or rewound.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[102400];
            int bytes;

            while ((bytes = input.Read(buffer, 0, 102400)) > 0)
            {
                output.Write(buffer, 0, bytes);
                output.Flush();
            }
            output.Flush();
        }
    }
}
