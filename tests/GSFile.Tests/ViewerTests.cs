/*
 * Drives the viewer's forms inside the test process against a fresh TestArchive. Each test
 * constructs a form, reaches its private controls by field name through TestArchive.Field, acts on
 * them, and pumps the message queue with Application.DoEvents so event handlers run before the
 * checks. The tree helpers address nodes by their texts, starting from the root of the archive
 * passed on the command line. Forms shown through Show are closed on Dispose before the archive
 * folder is deleted. Several tests also check values written to the default Settings, which all
 * tests share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GSFileLibrary;
using GSFileViewer;
using Xunit;

namespace GSFile.Tests
{
    public class ViewerTests : IDisposable
    {
        readonly TestArchive archive = new TestArchive();
        readonly List<Form> forms = new List<Form>();

        public void Dispose()
        {
            foreach (Form form in forms)
                if (!form.IsDisposed) form.Close();
            archive.Dispose();
        }

        T Show<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            // Lets load and layout handlers finish before the caller reads any control.
            Application.DoEvents();
            return form;
        }

        MainForm OpenMainForm()
        {
            return Show(new MainForm(new[] { archive.FileName }));
        }

        static T Get<T>(object owner, string name)
        {
            return TestArchive.Field<T>(owner, name);
        }

        static TreeView Tree(MainForm form)
        {
            // The tree lives inside the folder view control, so two private fields are followed.
            return Get<TreeView>(Get<ContentFileFolderViewControl>(form, "contentFileFolderViewControl"), "treeViewFolderView");
        }

        static TreeNode Node(MainForm form, params string[] path)
        {
            // Starts at the first root node, which is the archive from the command line. Each step
            // must match exactly one child by text or Single throws, and an empty path returns the
            // root itself.
            TreeNode node = Tree(form).Nodes[0];
            foreach (string text in path)
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
            return node;
        }

        static TreeNode Select(MainForm form, params string[] path)
        {
            TreeNode node = Node(form, path);
            // Setting SelectedNode raises the selection events; DoEvents lets their handlers fill
            // the information viewer.
            Tree(form).SelectedNode = node;
            Application.DoEvents();
            return node;
        }

        static void Click(MainForm form, string menuItem)
        {
            // Opening the Content menu updates which of its items are enabled.
            ToolStripMenuItem content = Get<ToolStripMenuItem>(form, "contentToolStripMenuItem");
            content.ShowDropDown();
            Get<ToolStripMenuItem>(form, menuItem).PerformClick();
            // Hiding the drop-down and pumping messages afterwards leaves no open menu for the
            // next click.
            content.HideDropDown();
            Application.DoEvents();
        }

        static string[] InformationRows(Control owner)
        {
            ListView list = Get<ListView>(owner, "listViewInformations");
            // Each row becomes its first column, "=", then its second column, so text A with value
            // B gives "A=B".
            return list.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void OpensTheArchiveGivenOnTheCommandLineOnce()
        {
            MainForm form = OpenMainForm();

            Assert.Equal("test.gs", Tree(form).Nodes[0].Text);
            // Root children follow the order in which TestArchive added the entries.
            Assert.Equal(new[] { "data", "scripts", "readme.txt" }, Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.NotNull(Node(form, "data", "sub", "x.txt"));
            Assert.Equal("文件计数：1", Get<ToolStripStatusLabel>(form, "toolStripStatusLabelFileCount").Text);

            // Opening the same file again through the private OpenFile must raise exactly one
            // message box and add no second root node; Assert.Single returns that one text.
            List<string> messages = TestArchive.DismissMessageBoxes(() => TestArchive.Call(form, "OpenFile", archive.FileName));
            Assert.Contains("已经在窗口打开", Assert.Single(messages));
            Assert.Single(Tree(form).Nodes);
        }

        [Fact]
        public void SelectingANodeShowsItsDetails()
        {
            MainForm form = OpenMainForm();
            ContentFileInformationViewer viewer = Get<ContentFileInformationViewer>(form, "contentFileInformationViewer");

            // An entry, a folder and the archive root each fill the viewer with different rows.
            Select(form, "scripts", "capture.script");
            Assert.Contains("类型=SCRP", InformationRows(viewer));

            Select(form, "data");
            Assert.Contains("子文件夹计数=1", InformationRows(viewer));

            Select(form);
            Assert.Contains("脚注头（值）=a footnote", InformationRows(viewer));
        }

        [Fact]
        public void FileHeaderDialogShowsChunkHeadersAndFootnote()
        {
            // Opened directly through GSFileProject rather than MainForm, so the test closes the
            // file itself.
            GSFileLibrary.GSFile file = new GSFileProject().OpenFile(archive.FileName);
            ViewFileInformationForm form = Show(new ViewFileInformationForm(file));

            string[] rows = InformationRows(Get<ContentFileInformationViewer>(form, "contentFileInformationViewer"));
            // Numbers are shown in decimal followed by hexadecimal in brackets: 17825792 is
            // 0x1100000.
            Assert.Contains("资源信息头（模块类型）=17825792 [1100000]", rows);
            Assert.Contains("脚注头（模块类型）=1 [1]", rows);
            Assert.Contains("脚注头（值）=a footnote", rows);
            file.Close();
        }

        [Fact]
        public void ExtractsTheWholeArchiveOfTheSelection()
        {
            MainForm form = OpenMainForm();
            string folder = Path.Combine(archive.Folder, "whole");
            Select(form, "readme.txt");

            // Extract writes every entry of the archive the selected node belongs to, so the
            // nested file appears although only readme.txt is selected.
            Get<ContentFileFolderViewControl>(form, "contentFileFolderViewControl").Extract(folder);

            Assert.Equal("hello nested", File.ReadAllText(Path.Combine(folder, TestArchive.NestedName)));
            Assert.Equal("read me", File.ReadAllText(Path.Combine(folder, "readme.txt")));
        }

        [Fact]
        public void ExtractAndGetOriginalWriteTheEntryToTheTemporaryFolder()
        {
            MainForm form = OpenMainForm();
            TreeNode node = Select(form, "data", "sub", "x.txt");
            // Extraction keeps the entry's path inside the temporary folder. Deleting first stops
            // a file from an earlier run from passing the check.
            string extracted = Path.Combine(Settings.GetTemporaryFilePath(), "提取", TestArchive.NestedName);
            File.Delete(extracted);

            Click(form, "extractToolStripMenuItem");
            Assert.Equal("hello nested", File.ReadAllText(extracted));
            Assert.Equal(1, node.ImageIndex);

            // Overwriting the extracted copy and then getting the original must bring back the
            // archive's content.
            File.WriteAllText(extracted, "changed");
            Click(form, "getOriginalToolStripMenuItem");
            Assert.Equal("hello nested", File.ReadAllText(extracted));
        }

        [Fact]
        public void EditOpensTheEntryWithTheDesktopOpenerAndMarksIt()
        {
            // Set up before MainForm exists, so the editor launch finds the recording script on
            // PATH.
            string record = archive.RecordDesktopOpener();
            MainForm form = OpenMainForm();
            TreeNode node = Select(form, "readme.txt");

            Click(form, "editToolStripMenuItem");

            Assert.Equal(4, node.ImageIndex);
            // The opener receives the extracted file's path; Trim removes echo's newline.
            Assert.EndsWith("readme.txt", TestArchive.WaitForText(record).Trim());
        }

        [Fact]
        public void RenameDialogRenamesAndRefusesAnEmptyName()
        {
            GSFileLibrary.GSFile file = new GSFileProject().OpenFile(archive.FileName);
            GSContentFile readme = file.ContentFileList.Single(c => c.FileName == "readme.txt");

            RenameContentFileForm form = Show(new RenameContentFileForm(readme));
            Get<TextBox>(form, "textBoxNewName").Text = "";
            // Closing with DialogResult already OK runs the name check on close. A refused name
            // shows one message and keeps the form open.
            form.DialogResult = DialogResult.OK;
            List<string> messages = TestArchive.DismissMessageBoxes(form.Close);
            Assert.Single(messages);
            Assert.False(form.IsDisposed);

            // A name with a folder part is accepted, and the combo box text becomes the file type.
            Get<TextBox>(form, "textBoxNewName").Text = Path.Combine("docs", "info.txt");
            Get<ComboBox>(form, "comboBoxFileType").Text = "DOC";
            form.DialogResult = DialogResult.OK;
            form.Close();

            Assert.True(readme.Renamed);
            Assert.Equal(Path.Combine("docs", "info.txt"), readme.FileNameAndPath);
            Assert.Equal("DOC", readme.FileType);
            file.Close();
        }

        [Fact]
        public void ExcludeAndIncludeChangeTheEntryAndItsIcon()
        {
            MainForm form = OpenMainForm();
            TreeNode node = Select(form, "readme.txt");
            // Tree nodes for entries carry a GSContentFileWrapper in Tag.
            GSContentFile readme = ((GSContentFileWrapper)node.Tag).ContentFile;

            Click(form, "excludeFromPackingToolStripMenuItem");
            Assert.False(readme.IncludeToArchive);
            Assert.Equal(6, node.ImageIndex);

            // Including the entry again restores the flag and icon index 0, after the excluded
            // index 6.
            Click(form, "includeToArchiveToolStripMenuItem");
            Assert.True(readme.IncludeToArchive);
            Assert.Equal(0, node.ImageIndex);
        }

        [Fact]
        public void AddNewContentDialogChecksItsFieldsAndAddsTheEntry()
        {
            GSFileLibrary.GSFile file = new GSFileProject().OpenFile(archive.FileName);
            // A settings file inside the archive folder keeps this form off the shared settings,
            // and it is deleted with the folder.
            Settings settings = new Settings(Path.Combine(archive.Folder, "settings.xml"));
            AddNewContentForm form = Show(new AddNewContentForm(settings, file));
            Get<TextBox>(form, "textBoxLocalFile").Text = Path.Combine(archive.Folder, "missing.txt");
            Get<TextBox>(form, "textBoxFileNameAndPath").Text = Path.Combine("added", "new.txt");
            form.DialogResult = DialogResult.OK;

            // A missing local file is refused with one message, and the archive still holds its 3
            // entries.
            List<string> messages = TestArchive.DismissMessageBoxes(form.Close);
            Assert.Contains("本地文件不存在", Assert.Single(messages));
            Assert.Equal(3, file.ContentFileList.Count);

            Get<TextBox>(form, "textBoxLocalFile").Text = archive.Local("new.txt", "new content");
            form.DialogResult = DialogResult.OK;
            form.Close();

            // The path's folder part becomes a subfolder. Header type 0x1120000 and type DATA come
            // from the form, since the test sets neither.
            GSContentFile added = file.RootFolder.SubFolderList["added"].ContentFileList.Single();
            Assert.Equal(0x1120000, added.FileHeaderType);
            Assert.Equal("DATA", added.FileType);
            file.Close();
        }

        [Fact]
        public void DroppingAFolderOnTheArchiveAddsItsFilesWithTheirPaths()
        {
            MainForm form = OpenMainForm();
            string dropped = Path.Combine(archive.Folder, "drop");
            Directory.CreateDirectory(Path.Combine(dropped, "deep"));
            File.WriteAllText(Path.Combine(dropped, "deep", "more.script"), "dropped");
            TreeView tree = Tree(form);
            // DragEventArgs carries screen coordinates, so a point 2 pixels inside the root node's
            // bounds is converted from tree coordinates.
            Point point = tree.PointToScreen(tree.Nodes[0].Bounds.Location + new Size(2, 2));
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { dropped });

            // The handler is invoked by reflection because a real drag and drop can't be driven
            // from the test.
            typeof(ContentFileFolderViewControl).GetMethod("treeViewFolderView_DragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Get<ContentFileFolderViewControl>(form, "contentFileFolderViewControl"), new object[] { tree, new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.Link, DragDropEffects.Link) });

            // The dropped folder's own name is not kept: its file is found under deep, directly
            // below the root.
            GSContentFile added = ((GSContentFileWrapper)Node(form, "deep", "more.script").Tag).ContentFile;
            Assert.Equal("SCRP", added.FileType);
            // The .script extension gives type SCRP, shown with icon index 7.
            Assert.Equal(7, added.GetImageIndex());
        }

        [Fact]
        public void NewArchiveTakesContentAndSavesIt()
        {
            MainForm form = OpenMainForm();
            Click(form, "newGSFileToolStripMenuItem");
            // The new archive becomes the second root node, with the GSFile in its Tag and nothing
            // written to disk yet.
            GSFileLibrary.GSFile created = (GSFileLibrary.GSFile)Tree(form).Nodes[1].Tag;
            Assert.False(File.Exists(created.FileName));

            created.AddContentFile(0x1120000, "TEXT", "one.txt", archive.Local("one.txt", "one"));
            string saved = Path.Combine(archive.Folder, "created.gs");
            // Saved through the form's own project, then reopened with a separate one to read the
            // entry back.
            Get<GSFileProject>(form, "fileProject").Save(created, saved);

            GSFileLibrary.GSFile reopened = new GSFileProject().OpenFile(saved);
            Assert.Equal("one", File.ReadAllText(reopened.ContentFileList.Single().Extract()));
            reopened.Close();
        }

        [Fact]
        public void SearchListsResultsSelectsThemInTheTreeAndKeepsHistory()
        {
            MainForm form = OpenMainForm();
            GSFileSearcherControl searcher = Get<GSFileSearcherControl>(form, "gsFileSearcherControl");
            Get<ComboBox>(searcher, "comboBoxSearchValue").Text = "needle";
            Get<Button>(searcher, "buttonSearch").PerformClick();
            Application.DoEvents();

            ListView results = Get<ListView>(searcher, "listViewSearchResults");
            ListViewItem result = results.Items.Cast<ListViewItem>().Single();
            Assert.Equal("capture.script", result.Text);
            // Selecting a result must select the very same node object in the tree.
            result.Selected = true;
            Application.DoEvents();
            Assert.Same(Node(form, "scripts", "capture.script"), Tree(form).SelectedNode);

            // Closing the form stores the search term as the first history entry in the default
            // settings.
            form.Close();
            Assert.Equal("needle", new Settings().SettingsData["SearchEntry_1"]);
        }

        [Fact]
        public void ComparerWindowMarksLinesAndAsksForMissingFiles()
        {
            FileContentComparerForm form = Show(new FileContentComparerForm());
            Button compare = Get<Button>(form, "buttonCompare");
            // Comparing with no files chosen raises exactly one message box.
            Assert.Single(TestArchive.DismissMessageBoxes(compare.PerformClick));

            Get<TextBox>(form, "textBoxFirstFile").Text = archive.Local("first.txt", "same\nmoved\nonly first\n");
            Get<TextBox>(form, "textBoxSecondFile").Text = archive.Local("second.txt", "same\nother\nmoved\n");
            compare.PerformClick();

            ListViewItem[] items = Get<ListView>(form, "listViewLines").Items.Cast<ListViewItem>().ToArray();
            Assert.Equal(new[] { "1", "same", "1" }, items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal("3", items[1].SubItems[2].Text);
            Assert.NotEqual(items[1].BackColor, items[0].BackColor);
            Assert.NotEqual(items[2].BackColor, items[1].BackColor);
        }

        [Fact]
        public void TreeButtonsExpandCollapseAndShowTheFullFileName()
        {
            MainForm form = OpenMainForm();
            ContentFileFolderViewControl control = Get<ContentFileFolderViewControl>(form, "contentFileFolderViewControl");

            Get<Button>(control, "buttonExpandAll").PerformClick();
            Assert.True(Node(form, "data", "sub").IsExpanded);
            Get<Button>(control, "buttonCollapseAll").PerformClick();
            Assert.False(Node(form, "data").IsExpanded);

            CheckBox fullName = Get<CheckBox>(control, "checkBoxShowFullFileName");
            // Toggling whatever value the shared settings hold keeps the test valid in either
            // state; the change must reach the settings at once.
            fullName.Checked = !fullName.Checked;
            Assert.Equal(fullName.Checked ? archive.FileName : "test.gs", Tree(form).Nodes[0].Text);
            Assert.Equal(fullName.Checked.ToString(), new Settings().SettingsData["ShowFullFileName"]);
            // Resetting to false leaves short root names for later tests.
            fullName.Checked = false;
        }

        [Fact]
        public void ExitKeepsWindowSizeForTheNextStart()
        {
            MainForm form = OpenMainForm();
            // The window is put in normal state so Width applies. Exit must dispose the form and
            // store the width that a new MainForm reads back.
            form.WindowState = FormWindowState.Normal;
            form.Width = 777;
            Click(form, "exitToolStripMenuItem");
            Assert.True(form.IsDisposed);

            Assert.Equal(777, OpenMainForm().Width);
        }

        [Fact]
        public void AboutLinksOpenInTheBrowserAndInfoShowsAMessage()
        {
            string record = archive.RecordDesktopOpener();
            MainForm form = OpenMainForm();

            // The wiki link is handed to the desktop opener, whose recorded argument contains
            // /wiki/.
            Click(form, "wIKIToolStripMenuItem");
            Assert.Contains("/wiki/", TestArchive.WaitForText(record));

            // The Info item shows exactly one message box, whose text contains the checked string.
            List<string> messages = TestArchive.DismissMessageBoxes(() => Click(form, "infoToolStripMenuItem"));
            Assert.Contains("GS 文件查看器", Assert.Single(messages));
        }
    }
}
