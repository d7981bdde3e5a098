using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GSFileLibrary.FileClasses
{
    /// <summary>
    /// The FileContent
    /// </summary>
    public partial class FileContent
    {
        #region  Member Variables

        /// <summary>
        /// The fileName
        /// </summary>
        private string fileName;

        /// <summary>
        /// The lineData
        /// </summary>
        private List<string> lineData;

        #endregion

        public List<string> LineData
        {
            get { return lineData; }
            set { lineData = value; }
        }

        /// <summary>
        /// Gets the file name.
        /// </summary>
        /// <value>The file name.</value>
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileContent" /> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public FileContent(string fileName)
        {
            this.fileName = fileName;

            LineData = new List<string>();
            // Reads the whole file when the object is built, so a missing or locked file makes the
            // constructor throw.
            Load();
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public void Load()
        {
            // FileShare.ReadWrite lets the file be read while another program holds it open for
            // writing. Each call appends, so calling Load again duplicates every line.
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var streamReader = new StreamReader(fileStream, Encoding.Default))
                while (!streamReader.EndOfStream)
                    LineData.Add(streamReader.ReadLine());
        }

        /// <summary>
        /// Searches the line.
        /// </summary>
        /// <param name="searchLineData">The line data.</param>
        /// <returns>System.Int32.</returns>
        public int SearchLine(string searchLineData)
        {
            // The match is case-insensitive but must cover the whole line; a line that only
            // contains the text does not match.
            var lineLow = searchLineData.ToLower();

            var lineNo = 0;

            for (var i = 0; i < LineData.Count; i++)
            {
                var line = LineData[i];

                if (line.ToLower() != lineLow) continue;

                // Returns a 1-based line number for the first match, and 0 when no line matches or
                // the list is empty.
                lineNo = i + 1;
                break;
            }

            return lineNo;
        }
    }
}
