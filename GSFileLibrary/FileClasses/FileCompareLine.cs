/*
 * Records one line from a file comparison: which file it came from, its text, its own line number
 * and the line number it was matched to. The constructor derives two flags from the numbers once,
 * so setting the numbers later leaves the flags unchanged.
 */
namespace GSFileLibrary.FileClasses
{
    public class FileCompareLine
    {
        public FileCompareLine(bool firstFile, string fileName, string lineContent, int lineNumber, int matchingLineNumber)
        {
            this.FirstFile = firstFile;
            this.FileName = fileName;
            this.LineContent = lineContent;
            this.LineNumber = lineNumber;
            this.MatchingLineNumber = matchingLineNumber;

            if (lineNumber == matchingLineNumber)
                this.SameLineNumber = true;

            // A matching number of 0 or below leaves LineFound false; note that 0 and 0 still set
            // SameLineNumber.
            if (this.MatchingLineNumber > 0)
                this.LineFound = true;
        }

        public bool FirstFile
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string LineContent
        {
            get;
            set;
        }

        public bool LineFound
        {
            get;
            set;
        }

        public bool SameLineNumber
        {
            get;
            set;
        }

        public int LineNumber
        {
            get;
            set;
        }

        public int MatchingLineNumber
        {
            get;
            set;
        }
    }
}
