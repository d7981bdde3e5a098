/*
 * xUnit tests that run the library and viewer classes against a TestArchive, which each test class
 * instance creates and Dispose removes. xUnit builds a new instance per test, so every test starts
 * with its own archive. Most tests open the archive through GSFile or GSFileProject, act on it,
 * then reopen or extract and compare bytes, paths and types. Others exercise GSFileCreator,
 * FileComparer and FileContent, ResourceLoader, Settings and ProgressForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GSFileLibrary;
using GSFileLibrary.Events;
using GSFileLibrary.FileClasses;
using Xunit;

namespace GSFile.Tests
{
    public class LibraryTests : IDisposable
    {
        readonly TestArchive archive = new TestArchive();

        public void Dispose()
        {
            archive.Dispose();
        }

        /// <summary>
        /// Opens without a progress handler; callers close the returned file.
        /// </summary>
        GSFileLibrary.GSFile Open(string fileName)
        {
            GSFileLibrary.GSFile file = new GSFileLibrary.GSFile(fileName);
            file.Open();
            return file;
        }

        /// <summary>
        /// Builds an archive of one entry with GSFileCreator alone.
        /// </summary>
        string Create(string resourceFileName, string text)
        {
            // The creator writes one entry and is disposed before the path is returned for
            // opening.
            string fileName = Path.Combine(archive.Folder, "created.gs");
            using (GSFileCreator creator = new GSFileCreator(fileName))
            {
                creator.AddFile(archive.Local("entry.txt", text), resourceFileName, "TEXT");
                creator.Create(null);
            }
            return fileName;
        }

        [Fact]
        public void SavedArchiveGivesBackBytesFoldersTypesAndFootnote()
        {
            GSFileLibrary.GSFile file = Open(archive.FileName);

            // The archive holds three entries: readme.txt at the root, one entry under data\sub
            // and a script under scripts.
            Assert.Equal(3, file.FileCount);
            Assert.Equal("a footnote", file.FootNote);
            GSFolder sub = file.RootFolder.SubFolderList["data"].SubFolderList["sub"];
            GSContentFile nested = Assert.Single(sub.ContentFileList);
            Assert.Equal("TEXT", nested.FileType);
            Assert.Equal("hello nested", File.ReadAllText(nested.Extract()));
            Assert.Equal("SCRP", file.RootFolder.SubFolderList["scripts"].ContentFileList[0].FileType);
            Assert.Equal("readme.txt", Assert.Single(file.RootFolder.ContentFileList).FileName);

            // A second Open must not add the entries again: the root still holds one file.
            file.Open();
            Assert.Single(file.RootFolder.ContentFileList);
            file.Close();
        }

        [Fact]
        public void WholeArchiveAndFolderExtractionKeepArchivePaths()
        {
            GSFileProject project = new GSFileProject();
            GSFileLibrary.GSFile file = project.OpenFile(archive.FileName);
            string whole = Path.Combine(archive.Folder, "whole");
            string folder = Path.Combine(archive.Folder, "folder");

            // The whole extract goes through GSFileProject and the folder extract starts at data,
            // yet both keep paths from the archive root, so the nested file lands at the same
            // relative path under each output folder.
            project.Extract(file, whole);
            file.RootFolder.SubFolderList["data"].Extract(folder);

            Assert.Equal("hello nested", File.ReadAllText(Path.Combine(whole, TestArchive.NestedName)));
            Assert.Equal("read me", File.ReadAllText(Path.Combine(whole, "readme.txt")));
            Assert.Equal("hello nested", File.ReadAllText(Path.Combine(folder, TestArchive.NestedName)));
            // readme.txt lies at the root, outside data, so the folder extract leaves it out.
            Assert.False(File.Exists(Path.Combine(folder, "readme.txt")));
            project.Close();
        }

        [Fact]
        public void SearchFindsFolderNamesEntryNamesAndScriptText()
        {
            GSFileProject project = new GSFileProject();
            project.OpenFile(archive.FileName);
            List<string> folders = new List<string>();
            List<string> files = new List<string>();
            project.SearchFolderElementFound += (s, e) => folders.Add(e.Folder.FolderName);
            project.SearchContentFileFound += (s, e) => files.Add(e.ContentFile.FileName + "|" + e.Preview);

            // Matching ignores case, as "SUB" finds folder sub. A name match carries a null
            // preview, which concatenates as empty ("x.txt|"), while the script hit's preview is
            // its matching text line with its line ending.
            project.Search("SUB");
            project.Search("readme");
            project.Search("needle");

            Assert.Equal(new[] { "sub" }, folders);
            Assert.Equal(new[] { "x.txt|", "readme.txt|", "capture.script|needle is here\r\n" }, files);
            project.Close();
        }

        [Fact]
        public void SaveLeavesOutExcludedEntriesAndKeepsRenamedOnes()
        {
            GSFileLibrary.GSFile file = Open(archive.FileName);
            // On save, the excluded readme.txt is dropped and x.txt is stored under its new path
            // with its old bytes, so the reopened list is the renamed entry followed by the
            // script.
            file.ContentFileList.Single(c => c.FileName == "readme.txt").IncludeToArchive = false;
            file.ContentFileList.Single(c => c.FileName == "x.txt").Rename(Path.Combine("data", "renamed.txt"));
            string saved = Path.Combine(archive.Folder, "saved.gs");

            file.Save(saved);
            file.Close();

            GSFileLibrary.GSFile reopened = Open(saved);
            Assert.Equal(new[] { Path.Combine("data", "renamed.txt"), TestArchive.ScriptName }, reopened.ContentFileList.Select(c => c.FileNameAndPath));
            Assert.Equal("hello nested", File.ReadAllText(reopened.ContentFileList[0].Extract()));
            reopened.Close();
        }

        [Fact]
        public void ANewArchiveSavesInPlaceWithAMultibytePathAndAnOverlongType()
        {
            string fileName = Path.Combine(archive.Folder, "new.gs");
            GSFileLibrary.GSFile file = new GSFileLibrary.GSFile(fileName);
            // The five-character type "TEXTS" comes back as "TEXT" from the four-character type
            // field, and the Chinese folder and file names must survive the round trip.
            file.AddContentFile(0x1120000, "TEXTS", Path.Combine("数据", "说明.txt"), archive.Local("note.txt", "note"));

            // Save with no argument writes to the name given to the constructor.
            file.Save();

            GSFileLibrary.GSFile reopened = Open(fileName);
            GSContentFile entry = Assert.Single(reopened.RootFolder.SubFolderList["数据"].ContentFileList);
            Assert.Equal("说明.txt", entry.FileName);
            Assert.Equal("TEXT", entry.FileType);
            Assert.Equal("note", File.ReadAllText(entry.Extract()));
            reopened.Close();
        }

        [Fact]
        public void GSFileCreatorAloneBuildsAnArchiveThatOpens()
        {
            // The backslash in "dir\a.txt" becomes a folder level, so the entry opens under folder
            // dir.
            GSFileLibrary.GSFile file = Open(Create("dir\\a.txt", "alpha"));
            Assert.Equal("alpha", File.ReadAllText(file.RootFolder.SubFolderList["dir"].ContentFileList[0].Extract()));
            file.Close();
        }

        [Fact]
        public void OpenRefusesAFileWithoutTheGS10Header()
        {
            // The header differs, so Open throws a plain Exception whose message names GS10.
            string fileName = archive.Local("bad.gs", "GS11 not an archive");

            Exception error = Assert.Throws<Exception>(() => Open(fileName));
            Assert.Contains("GS10", error.Message);
        }

        [Fact]
        public void ExtractRefusesAStoredPathThatLeavesTheFolder()
        {
            // "../e.txt" would resolve to the output folder's parent; Extract throws instead and
            // no e.txt appears there.
            GSFileLibrary.GSFile file = Open(Create("../e.txt", "escape"));

            Assert.Throws<Exception>(() => file.Extract(Path.Combine(archive.Folder, "out")));
            Assert.False(File.Exists(Path.Combine(archive.Folder, "e.txt")));
            file.Close();
        }

        [Fact]
        public void FileComparerMarksEqualMovedAndMissingLines()
        {
            string first = archive.Local("first.txt", "same\nmoved\nonly first\nsame\n");
            string second = archive.Local("second.txt", "same\nother\nMOVED\nlast\n");

            FileComparer comparer = new FileComparer();
            comparer.Compare(first, second);

            FileCompareLine[] lines = comparer.FileCompareLines.ToArray();
            Assert.True(lines[0].SameLineNumber && lines[0].LineFound);
            Assert.Equal(3, lines[1].MatchingLineNumber);
            Assert.True(lines[1].LineFound && !lines[1].SameLineNumber);
            Assert.False(lines[2].LineFound);
            Assert.Equal("MOVED", lines[2].LineContent);
            Assert.True(lines[3].LineFound);
            Assert.Equal(1, lines[3].MatchingLineNumber);

            // FileContent round trip: loading first.txt and saving it back over itself must leave
            // line data that equals a fresh load.
            FileContent content = new FileContent();
            content.LoadFile(first);
            content.SaveFileAs(first);
            Assert.Equal(content.LineData, new FileContent(first).LineData);
        }

        [Fact]
        public void ResourceLoaderLocalizesNestedControlsOfAFormInAnotherAssembly()
        {
            using (LocalizedForm form = new LocalizedForm())
            {
                // LocalizedForm's resources sit in the test assembly, not the library's, and
                // labelNested is reached as a field of the form even though its parent is a panel.
                ldr.ResourceLoader.load_resources(form);
                Assert.Equal("nested text", form.labelNested.Text);
            }
        }

        [Fact]
        public void SettingsAreKeptAcrossInstances()
        {
            string fileName = Path.Combine(archive.Folder, "settings.xml");
            // Each SetValue uses a new Settings on the same file, so the second write must keep
            // the first key; a third instance reads both back.
            new Settings(fileName).SetValue("LastOpenedFile", "a.gs");
            new Settings(fileName).SetValue("ShowFullFileName", "True");

            Settings settings = new Settings(fileName);
            Assert.Equal("a.gs", settings.SettingsData["LastOpenedFile"]);
            Assert.Equal("True", settings.SettingsData["ShowFullFileName"]);
        }

        [Fact]
        public void ProgressFormServesAsTheProgressHandlerOfAnOpen()
        {
            GSFileLibrary.GSFile file = new GSFileLibrary.GSFile(archive.FileName);
            using (ProgressForm progressForm = new ProgressForm())
            {
                progressForm.Show();
                // The form serves as Open's progress handler; afterwards its sub progress bar,
                // read through reflection, must stand at 100.
                file.Open(progressForm);
                Assert.Equal(100, TestArchive.Field<System.Windows.Forms.ProgressBar>(progressForm, "progressBarSub").Value);
            }
            Assert.Equal(3, file.ContentFileList.Count);
            file.Close();
        }
    }

    /// <summary>
    /// A form of this assembly with a label inside a panel; LocalizedForm.resx gives the label's text.
    /// </summary>
    public class LocalizedForm : System.Windows.Forms.Form
    {
        public readonly System.Windows.Forms.Label labelNested = new System.Windows.Forms.Label();

        public LocalizedForm()
        {
            // The Name gives ResourceLoader its key prefix "labelNested".
            labelNested.Name = "labelNested";
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            panel.Controls.Add(labelNested);
            Controls.Add(panel);
        }
    }
}
