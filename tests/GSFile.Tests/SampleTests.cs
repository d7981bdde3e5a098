/*
 * Runs the GSSimpleSample program's entry point against a copy of the test archive, then checks
 * what it leaves behind: the script extracted to the temporary folder, and a data_new.gs archive
 * holding the three source entries in their order. The sample runs with the current directory
 * switched to the archive folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace GSFile.Tests
{
    public class SampleTests : IDisposable
    {
        readonly TestArchive archive = new TestArchive();

        public void Dispose()
        {
            archive.Dispose();
        }

        [Fact]
        public void SampleExtractsCaptureScriptAndWritesDataNew()
        {
            // On a Unix-like system the backslashed name is not rooted, so Path.Combine keeps it
            // as one file name inside the archive folder.
            File.Copy(archive.FileName, Path.Combine(archive.Folder, "D:\\Entwicklung\\GSTest\\data.gs"));
            string extracted = Path.Combine(GSFileLibrary.Settings.GetTemporaryFilePath(), "提取", TestArchive.ScriptName);
            File.Delete(extracted);
            string workingFolder = Environment.CurrentDirectory;

            Environment.CurrentDirectory = archive.Folder;
            try
            {
                // Main takes a string array, so the empty array is wrapped as the single invoke
                // argument.
                Assembly.Load("GSSimpleSample").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
            }

            Assert.True(File.Exists(extracted));
            GSFileLibrary.GSFile saved = new GSFileLibrary.GSFile(Path.Combine(archive.Folder, "D:\\Entwicklung\\GSTest\\data_new.gs"));
            saved.Open();
            Assert.Equal(new[] { TestArchive.NestedName, TestArchive.ScriptName, "readme.txt" }, saved.ContentFileList.Select(c => c.FileNameAndPath));
            Assert.Equal("hello nested", File.ReadAllText(saved.ContentFileList[0].Extract()));
            saved.Close();
        }
    }
}
