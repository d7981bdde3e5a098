using System;
using System.Diagnostics;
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

        /// <summary>
        /// Opens a file or web address with the desktop's opener: the shell on Windows, xdg-open
        /// elsewhere, where Mono's shell execute does not hand it on.
        /// </summary>
        public static void OpenWithDesktop(string fileNameOrUrl)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(fileNameOrUrl);
            else
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + fileNameOrUrl + "\"") { UseShellExecute = false });
        }
    }
}
