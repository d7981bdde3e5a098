using System.Collections.Generic;

namespace GSFileLibrary
{
    /// <summary>
    /// The chunk types and content type tags offered when content is added or renamed.
    /// </summary>
    public class GSConfiguration
    {
        List<long> contentChunkTypeList;
        List<string> contentFileTypeList;

        public GSConfiguration()
        {
            // The content entry chunk type that GSPackingFile writes.
            contentChunkTypeList = new List<long>();
            contentChunkTypeList.Add(0x1120000);

            // Type tags are stored in a 4-character field; the first is the default.
            contentFileTypeList = new List<string>();
            contentFileTypeList.Add("DATA");
        }

        public List<long> ContentChunkTypeList
        {
            get { return contentChunkTypeList; }
        }

        public List<string> ContentFileTypeList
        {
            get { return contentFileTypeList; }
        }
    }
}
