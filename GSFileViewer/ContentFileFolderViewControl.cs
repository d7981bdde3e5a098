/*
 * Shows the files of a GSFileProject as a WinForms tree and lets the user browse them, extract
 * them and add content to them. LoadGSFileTree builds one top-level node per GSFile, with folder
 * nodes tagged by their GSFolder and content file nodes tagged by a GSContentFileWrapper. Every
 * other method works out what a node stands for by casting its Tag. Selecting a node raises one of
 * three events, chosen by that Tag. Dropping files or folders on a node adds them to the owning
 * GSFile and then rebuilds the whole tree from the stored project. Settings must be assigned
 * before Extract or the full-name checkbox handler runs, since both write to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GSFileLibrary;
using GSFileLibrary.Events;

namespace GSFileViewer
{
    /// <summary>
    /// User control holding the tree, the expand and collapse buttons and the full-name checkbox.
    /// The three public events are raised only from the tree's AfterSelect handler, so at most one
    /// of them fires per selection change.
    /// </summary>
    public class ContentFileFolderViewControl : UserControl
    {
        //选择内容文件时发生的事件
        public event EventHandler<GSSelectedContentFileChangedEventArgs> SelectedContentFileChanged;
        //选择文件夹时发生的事件
        public event EventHandler<GSSelectedFolderChangedEventArgs> SelectedFolderChanged;
        //选择文件时发生的事件
        public event EventHandler<GSSelectedFileChangedEventArgs> SelectedFileChanged;

        /// <summary>
        /// InitializeComponent builds the child controls and wires every handler below, so none of
        /// them can run before construction ends.
        /// </summary>
        public ContentFileFolderViewControl()
        {
            InitializeComponent();
        }

        #region Private Methods
        /// <summary>
        /// Climbs Parent links recursively until it reaches a node with no parent. Only file nodes
        /// are added at the top level, so the result is the file node that owns any node of the
        /// tree.
        /// </summary>
        private TreeNode GetRootNode(TreeNode treeNode)
        {
            if (treeNode.Parent == null)
                return treeNode;
            return GetRootNode(treeNode.Parent);
        }

        /// <summary>
        /// Expands each node and then recurses into its children, so the whole subtree under the
        /// given collection ends up open, not just its first level.
        /// </summary>
        private void ExpandAll(TreeNodeCollection treeNodeList)
        {
            foreach (TreeNode treeNode in treeNodeList)
            {
                treeNode.Expand();
                ExpandAll(treeNode.Nodes);
            }
        }

        /// <summary>
        /// Wraps the recursive expand in BeginUpdate and EndUpdate so the tree repaints once at the
        /// end instead of once per node.
        /// </summary>
        private void ExpandAll()
        {
            treeViewFolderView.BeginUpdate();
            ExpandAll(treeViewFolderView.Nodes);
            treeViewFolderView.EndUpdate();
        }

        /// <summary>
        /// Mirror of the expand walk: collapses each node and then its descendants, so reopening a
        /// parent later shows its children collapsed as well.
        /// </summary>
        private void CollapseAll(TreeNodeCollection treeNodeList)
        {
            foreach (TreeNode treeNode in treeNodeList)
            {
                treeNode.Collapse();
                CollapseAll(treeNode.Nodes);
            }
        }

        /// <summary>
        /// Same batching as ExpandAll: painting is held until every node has been collapsed.
        /// </summary>
        private void CollapseAll()
        {
            treeViewFolderView.BeginUpdate();
            CollapseAll(treeViewFolderView.Nodes);
            treeViewFolderView.EndUpdate();
        }
        #endregion Private Methods

        #region Viewer Methods
        /// <summary>
        /// Builds the node for one folder and, recursively, its whole subtree: subfolders first in
        /// SubFolderList order, then the folder's content files. The Tag is the GSFolder itself,
        /// which is what ViewFolder, GetSelectedFolder and the drop handler test for.
        /// </summary>
        private TreeNode GetFolderNode(GSFolder gsFolder)
        {
            TreeNode treeNode = new TreeNode();
            treeNode.Tag = gsFolder;
            // Every folder uses image 8, the "Blank.ico" entry of the image list, for both states,
            // so the icon stays the same when the node is selected.
            treeNode.SelectedImageIndex = 8;
            treeNode.ImageIndex = 8;
            treeNode.Text = gsFolder.FolderName;

            foreach (KeyValuePair<string, GSFolder> keyValuePair in gsFolder.SubFolderList)
            {
                TreeNode subNode = GetFolderNode(keyValuePair.Value);
                treeNode.Nodes.Add(subNode);
            }

            foreach (GSContentFile gsContentFile in gsFolder.ContentFileList)
            {
                TreeNode contentFileNode = GetContentFileNode(gsContentFile);
                treeNode.Nodes.Add(contentFileNode);
            }
            return treeNode;
        }

        /// <summary>
        /// Unlike a folder node, a content file node is tagged with a GSContentFileWrapper that
        /// holds both the node and the file, so code that only has the tag can still reach back to
        /// the node.
        /// </summary>
        private TreeNode GetContentFileNode(GSContentFile gsContentFile)
        {
            TreeNode treeNode = new TreeNode();
            treeNode.Tag = new GSContentFileWrapper(treeNode, gsContentFile);
            // The icon comes from the content file itself; copying it into ImageIndex keeps the
            // selected and unselected icons equal.
            treeNode.SelectedImageIndex = gsContentFile.GetImageIndex();
            treeNode.ImageIndex = treeNode.SelectedImageIndex;
            treeNode.Text = gsContentFile.FileName;

            return treeNode;
        }

        /// <summary>
        /// Depth-first search of the subtree for nodes whose wrapper holds the given content file,
        /// compared with ==. Each match is expanded and selected, so if several match, the last one
        /// visited stays selected.
        /// </summary>
        private void ViewContentFile(GSContentFile contentFile, TreeNode treeNode)
        {
            GSContentFileWrapper contentFileWrapper = treeNode.Tag as GSContentFileWrapper;
            if (contentFileWrapper != null)
            {
                if (contentFileWrapper.ContentFile == contentFile)
                {
                    treeNode.ExpandAll();
                    treeViewFolderView.SelectedNode = treeNode;
                }
            }
            // The walk continues past a match because matches are not assumed to be unique.
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                ViewContentFile(contentFile, childNode);
            }
        }

        /// <summary>
        /// Same walk as ViewContentFile, but for folder nodes. Tag is typed object, so == here
        /// compares references, and only the very GSFolder instance used to build the tree will
        /// match.
        /// </summary>
        private void ViewFolder(GSFolder folder, TreeNode treeNode)
        {
            if (treeNode.Tag == folder)
            {
                treeNode.ExpandAll();
                treeViewFolderView.SelectedNode = treeNode;
            }
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                ViewFolder(folder, childNode);
            }
        }

        /// <summary>
        /// Searches the subtree of every file. Selecting a match raises AfterSelect and therefore
        /// SelectedFolderChanged; nothing happens when the folder is not in the tree.
        /// </summary>
        public void ViewFolder(GSFolder folder)
        {
            foreach (TreeNode node in treeViewFolderView.Nodes)
            {
                ViewFolder(folder, node);
            }
        }

        /// <summary>
        /// Finds a content file across all loaded files. A match is selected, which raises
        /// SelectedContentFileChanged through AfterSelect.
        /// </summary>
        public void ViewContentFile(GSContentFile contentFile)
        {
            foreach (TreeNode node in treeViewFolderView.Nodes)
            {
                ViewContentFile(contentFile, node);
            }
        }

        /// <summary>
        /// Write-only: the control keeps the reference and later both reads from it and writes to
        /// it.
        /// </summary>
        public Settings Settings
        {
            set
            {
                // Stored before the checkbox is touched, because changing Checked raises
                // checkBoxShowFullFileName_CheckedChanged, which writes back into settings. For
                // example, a stored "True" on an unchecked box relabels the file nodes and saves
                // "True" again. When the key is missing, the checkbox keeps its current state.
                this.settings = value;

                // Convert.ToBoolean on a string accepts only "true" or "false", in any letter
                // case; any other text throws FormatException.
                if (settings.SettingsData.ContainsKey("ShowFullFileName"))
                    checkBoxShowFullFileName.Checked = Convert.ToBoolean(settings.SettingsData["ShowFullFileName"]);
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Returns the wrapper of the selected node or, failing that, the wrapper of its parent, so
        /// a node under a content file node still resolves to that file. Folder nodes, file nodes
        /// and an empty selection give null.
        /// </summary>
        public GSContentFileWrapper GetSelectedContentFile()
        {
            GSContentFileWrapper contentFileWrapper;
            if (treeViewFolderView.SelectedNode != null)
            {
                contentFileWrapper = treeViewFolderView.SelectedNode.Tag as GSContentFileWrapper;
                if (contentFileWrapper == null)
                {
                    // Only one level up is checked; a wrapper on a grandparent is not found.
                    if (treeViewFolderView.SelectedNode.Parent != null)
                    {
                        contentFileWrapper = treeViewFolderView.SelectedNode.Parent.Tag as GSContentFileWrapper;
                        if (contentFileWrapper != null)
                        {
                            return contentFileWrapper;
                        }
                    }
                }
                else
                {
                    return contentFileWrapper;
                }
            }
            return null;
        }

        //提取
        public void Extract()
        {
            // Asks for a target folder, opening the dialog at the last folder used if one was
            // recorded, then extracts into it. Cancelling the dialog does nothing.
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            //如果记录了上次选择的目录,那么这次选择将用上次选择的目录打开对话框
            if (settings.SettingsData.ContainsKey("LastExtractionFolder"))
            {
                folderBrowser.SelectedPath = settings.SettingsData["LastExtractionFolder"];
            }
            folderBrowser.Description = "选择要保存到的文件夹。";
            folderBrowser.ShowNewFolderButton = true;
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                //记录上次用户选择的提取目录
                settings.SetValue("LastExtractionFolder", folderBrowser.SelectedPath);
                // The chosen folder is saved before extraction starts, so it is remembered even if
                // the extraction then throws.
                Extract(folderBrowser.SelectedPath);
            }
        }

        //提取文件
        public void Extract(string folderPath)
        {
            // Extracts the whole GSFile that owns the selected node, found through its root node
            // and passed to the project's Extract, whichever node inside that file is selected.
            GSFile gSFile = GetSelectedFile();
            if (gSFile == null)
            {
                // With no selection the user gets an information message and nothing is extracted.
                MessageBox.Show("没有选择要提取的文件。", "没有选择文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Uses the project stored by LoadGSFileTree, so the tree must have been loaded first.
            this.fileProject.Extract(gSFile, folderPath);
        }

        /// <summary>
        /// Extracts one node's content file, scrolling the node into view and repainting first so
        /// the user can follow progress through a long run. It returns 1 on success and 0 for
        /// folder or file nodes or on failure, so callers can sum the results.
        /// </summary>
        private int ExtractNode(TreeNode treeNode, string folderPath)
        {
            treeNode.EnsureVisible();
            this.Update();
            GSContentFileWrapper gSContentFileWrapper = treeNode.Tag as GSContentFileWrapper;
            if (gSContentFileWrapper != null && gSContentFileWrapper.ContentFile != null)
            {
                try
                {
                    gSContentFileWrapper.ContentFile.Extract(folderPath, true);
                    return 1;
                }
                catch (Exception )
                {
                    // A failed extraction is swallowed and the node is marked with image 3, the
                    // "Burn dustbin.ico" entry, for both states; the caller then goes on with the
                    // next node.
                    treeNode.ImageIndex = 3;
                    treeNode.SelectedImageIndex = 3;
                }
            }
            return 0;
        }

        /// <summary>
        /// Counts the content files extracted below a node, depth first, without extracting the
        /// node itself. For example, a file node with children folder F (holding c1) and content
        /// file c2 gives ExtractNode(F)=0, plus ExtractSubNodes(F)=1, plus ExtractNode(c2)=1, for a
        /// total of 2.
        /// </summary>
        private int ExtractSubNodes(TreeNode treeNode, string folderPath)
        {
            int extracted = 0;
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                extracted += ExtractNode(childNode, folderPath);
                extracted += ExtractSubNodes(childNode, folderPath);
            }
            return extracted;
        }
        #endregion

        #region Method
        //加载GSFile
        public void LoadGSFileTree(GSFileProject fileProject)
        {
            // Kept for Extract and for the drop handler, which adds to this same project and then
            // reloads it.
            this.fileProject = fileProject;
            // Clears and rebuilds the whole tree, so earlier expansion state and selection are
            // lost; BeginUpdate holds painting until the rebuild is done.
            treeViewFolderView.BeginUpdate();
            treeViewFolderView.Nodes.Clear();
            // One top-level node per GSFile, in the order of FileList.Values, each tagged with its
            // GSFile so GetRootNode and GetSelectedFile can recover it.
            foreach (GSFile gSFile in fileProject.FileList.Values)
            {
                TreeNode fileNode = new TreeNode();
                fileNode.Tag = gSFile;
                // The label set below is the full FileName or, with the checkbox off, only its
                // last part; for example, "C:\data\pack.bin" shows as "pack.bin".
                fileNode.SelectedImageIndex = gSFile.GetImageIndex();
                fileNode.ImageIndex = fileNode.SelectedImageIndex;
                //如果显示完整文件名
                if (checkBoxShowFullFileName.Checked)
                    fileNode.Text = gSFile.FileName;
                else
                    fileNode.Text = Path.GetFileName(gSFile.FileName);

                // The root folder gets no node of its own: its subfolders and content files hang
                // straight under the file node, so GetSelectedFolder never returns a root folder.
                foreach (KeyValuePair<string, GSFolder> keyValuePair in gSFile.RootFolder.SubFolderList)
                {
                    TreeNode folderNode = GetFolderNode(keyValuePair.Value);
                    fileNode.Nodes.Add(folderNode);
                }

                foreach (GSContentFile gsContentFile in gSFile.RootFolder.ContentFileList)
                {
                    TreeNode contentFileNode = GetContentFileNode(gsContentFile);
                    fileNode.Nodes.Add(contentFileNode);
                }

                treeViewFolderView.Nodes.Add(fileNode);
            }
            // Selecting the first file node raises AfterSelect, so listeners get
            // SelectedFileChanged for it right after every load; an empty project leaves nothing
            // selected.
            if(treeViewFolderView.Nodes.Count > 0)
                treeViewFolderView.SelectedNode = treeViewFolderView.Nodes[0];

            treeViewFolderView.EndUpdate();
        }

        /// <summary>
        /// Any selected node maps to the GSFile tagged on its top-level node; the result is null
        /// only when nothing is selected.
        /// </summary>
        public GSFile GetSelectedFile()
        {
            if (treeViewFolderView.SelectedNode != null)
            {
                TreeNode rootTreeNode = GetRootNode(treeViewFolderView.SelectedNode);
                GSFile gSFile = rootTreeNode.Tag as GSFile;
                return gSFile;
            }
            return null;
        }

        /// <summary>
        /// Only a folder node gives a folder; file nodes and content file nodes give null, even
        /// though content files lie inside a folder.
        /// </summary>
        public GSFolder GetSelectedFolder()
        {
            if (treeViewFolderView.SelectedNode != null)
            {
                GSFolder folder = treeViewFolderView.SelectedNode.Tag as GSFolder;
                return folder;
            }
            return null;
        }

        #endregion //Method

        #region Events
        //选择选中窗体的节点时发生
        private void treeViewFolderView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The cursor is reset after the catch, so it is restored whether or not a listener
            // throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The content file may come from the selected node or from its parent, but the
                // folder and file tests below look only at the selected node itself.
                GSContentFileWrapper contentFileWrapper = GetSelectedContentFile();

                GSContentFile gSContentFile = null;
                GSFolder folder = null;
                GSFile gSFile = null;
                if (treeViewFolderView.SelectedNode != null)
                    folder = treeViewFolderView.SelectedNode.Tag as GSFolder;

                if (contentFileWrapper != null)
                    gSContentFile = contentFileWrapper.ContentFile;

                if (treeViewFolderView.SelectedNode != null)
                    gSFile = treeViewFolderView.SelectedNode.Tag as GSFile;

                // Priority is content file, then folder, then file, and only one event is raised.
                // The last branch also runs when the Tag is none of the three types, and then
                // passes a null GSFile.
                if (gSContentFile != null)
                {
                    if (SelectedContentFileChanged != null)
                        SelectedContentFileChanged(this, new GSSelectedContentFileChangedEventArgs(gSContentFile));
                }
                else if (folder != null)
                {
                    if (SelectedFolderChanged != null)
                        SelectedFolderChanged(this, new GSSelectedFolderChangedEventArgs(folder));
                }
                else
                {
                    if (SelectedFileChanged != null)
                        SelectedFileChanged(this, new GSSelectedFileChangedEventArgs(gSFile));
                }
            }
            catch (Exception exception)
            {
                // Any exception from building the event arguments or from a listener is shown with
                // its full text instead of leaving the tree event.
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        private void buttonExpandAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Errors from the walk are reported the same way as in AfterSelect, and the cursor
                // is restored afterwards.
                ExpandAll();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        private void buttonCollapseAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CollapseAll();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Relabels only the top-level file nodes in place, without rebuilding the tree, then
        /// stores the new state through bool.ToString as "True" or "False", which the Settings
        /// setter can read back with Convert.ToBoolean.
        /// </summary>
        private void checkBoxShowFullFileName_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                foreach (TreeNode fileTreeNode in treeViewFolderView.Nodes)
                {
                    GSFile gSFile = fileTreeNode.Tag as GSFile;
                    if (gSFile != null)
                    {
                        if (checkBoxShowFullFileName.Checked)
                        {
                            fileTreeNode.Text = gSFile.FileName;
                        }
                        else
                        {
                            fileTreeNode.Text = Path.GetFileName(gSFile.FileName);
                        }
                    }
                }
                // This also runs when the Settings setter changes Checked, rewriting the value
                // that was just read.
                settings.SetValue("ShowFullFileName", checkBoxShowFullFileName.Checked.ToString());
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Drag and Drop Support
        /// <summary>
        /// Accepts only file-system drops, and only while the pointer is over a node; a None effect
        /// refuses the drop. The node found here is stored, but highlighting is left to DragOver.
        /// </summary>
        private void treeViewFolderView_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                {
                    // PointToClient is needed because DragEventArgs gives screen coordinates,
                    // while GetNodeAt expects coordinates in the tree's client area.
                    currentDragNode = this.treeViewFolderView.GetNodeAt(this.treeViewFolderView.PointToClient(new Point(e.X, e.Y)));
                    if (currentDragNode == null)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    e.Effect = DragDropEffects.Link;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves the node under the drop point, then adds each dropped path to a GSFile chosen
        /// by that node's Tag. A folder node uses its folder's File, a content file node uses its
        /// parent folder's File, and a file node uses itself. A content file lying directly under a
        /// file node has no parent folder, so dropping on it adds nothing.
        /// </summary>
        private void treeViewFolderView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Set once anything is added; the tree is rebuilt only then, so a drop that adds
                // nothing keeps the current expansion and selection.
                bool refresh = false;
                Point point = treeViewFolderView.PointToClient(new Point(e.X, e.Y));
                // Clears the highlight that DragOver left on the previous node before the node is
                // looked up again.
                if(currentDragNode != null)
                    currentDragNode.BackColor = Color.White;
                // Retrieve the node at the drop location.
                currentDragNode = treeViewFolderView.GetNodeAt(point);
                if (currentDragNode == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                //Determine the data type of the drag/drop event
                e.Effect = DragDropEffects.Link;
                if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                {
                    // A FileDrop holds full paths, each a file, a directory or neither; paths that
                    // are neither are only traced.
                    string[] dataList = (string[])e.Data.GetData(DataFormats.FileDrop);
                    foreach (string data in dataList)
                    {
                        //如果是文件
                        if (File.Exists(data))
                        {
                            // A dropped file is named by the last segment of its path, for example
                            // C:\in\tex.png becomes tex.png, and its type comes from
                            // fileProject.GetTypeForFile for that name.
                            GSFolder currentFolder = currentDragNode.Tag as GSFolder;
                            if (currentFolder == null)
                            {
                                GSContentFileWrapper currentContentFileWrapper = currentDragNode.Tag as GSContentFileWrapper;
                                if (currentContentFileWrapper == null)
                                {
                                    GSFile currentFile = currentDragNode.Tag as GSFile;
                                    if (currentFile != null)
                                    {
                                        refresh = true;
                                        string filename = Path.GetFileName(data);
                                        currentFile.AddContentFile(0x1120000L, fileProject.GetTypeForFile(filename), filename, data);
                                    }
                                }
                                else
                                {
                                    if (currentDragNode.Parent != null)
                                    {
                                        currentFolder = currentDragNode.Parent.Tag as GSFolder;
                                        if (currentFolder != null)
                                        {
                                            refresh = true;
                                            string filename = Path.GetFileName(data);
                                            currentFolder.File.AddContentFile(0x1120000L, fileProject.GetTypeForFile(filename), filename, data);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                refresh = true;
                                string filename = Path.GetFileName(data);
                                currentFolder.File.AddContentFile(0x1120000L, fileProject.GetTypeForFile(filename), filename, data);
                            }
                        }
                        else
                            if (Directory.Exists(data))
                            {
                                // For a directory, every file below it at any depth is added,
                                // named by its path with the dropped directory's path removed. For
                                // example, dropping C:\in with file C:\in\sub\a.txt gives
                                // \sub\a.txt, keeping the leading separator and the subfolder
                                // part.
                                string folderName = data;
                                // GetFiles lists files only, so empty subdirectories add nothing,
                                // and an empty directory leaves refresh false.
                                string[] subFiles = Directory.GetFiles(data, "*", SearchOption.AllDirectories);
                                GSFolder currentFolder = currentDragNode.Tag as GSFolder;
                                if (currentFolder == null)
                                {
                                    GSContentFileWrapper currentContentFileWrapper = currentDragNode.Tag as GSContentFileWrapper;
                                    if (currentContentFileWrapper == null)
                                    {
                                        GSFile currentFile = currentDragNode.Tag as GSFile;
                                        if (currentFile != null)
                                        {
                                            foreach (string subfile in subFiles)
                                            {
                                                refresh = true;
                                                string filename = subfile.Replace(folderName, "");
                                                currentFile.AddContentFile(0x1120000L, fileProject.GetTypeForFile(filename), filename, subfile);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (currentDragNode.Parent != null)
                                        {
                                            currentFolder = currentDragNode.Parent.Tag as GSFolder;
                                            if (currentFolder != null)
                                            {
                                                foreach (string subfile in subFiles)
                                                {
                                                    refresh = true;
                                                    string filename = subfile.Replace(folderName, "");
                                                    currentFolder.File.AddContentFile(0x1120000L, fileProject.GetTypeForFile(filename), filename, subfile);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (string subfile in subFiles)
                                    {
                                        refresh = true;
                                        string filename = subfile.Replace(folderName, "");
                                        currentFolder.File.AddContentFile(0x1120000L, fileProject.GetTypeForFile(filename), filename, subfile);
                                    }
                                }
                                
                            }
                        // Each path is traced whether or not it was added.
                        System.Diagnostics.Trace.WriteLine("拖放文件/文件夹：" + data);
                    }
                    // Removes the highlight from the drop target once all paths are handled.
                    currentDragNode.BackColor = Color.White;
                }
                // Reloading reads fileProject again so the added entries appear; this also resets
                // the selection to the first file node.
                if(refresh)
                    LoadGSFileTree(fileProject);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Runs repeatedly while dragging. It moves the LightBlue highlight to the node under the
        /// pointer and restores the previous node to White. It sets Link over any node, whatever
        /// the data format, and None over empty space.
        /// </summary>
        private void treeViewFolderView_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                Point point = treeViewFolderView.PointToClient(new Point(e.X, e.Y));
                if (currentDragNode != null)
                    currentDragNode.BackColor = Color.White;
                // Retrieve the node at the drop location.
                currentDragNode = treeViewFolderView.GetNodeAt(point);
                if (currentDragNode == null)
                {
                    //If there is no node present at the drop location, 
                    //make the drop effect equal to None.
                    System.Diagnostics.Trace.WriteLine("No node for drag and drop selected");
                    e.Effect = DragDropEffects.None;
                    return;

                }
                else
                {
                    currentDragNode.BackColor = Color.LightBlue;
                    System.Diagnostics.Trace.WriteLine("Node for drag and drop selected: " + currentDragNode.Text);
                    e.Effect = DragDropEffects.Link;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The drag has left the tree, so the highlight is removed and the node forgotten, letting
        /// the next drag start clean.
        /// </summary>
        private void treeViewFolderView_DragLeave(object sender, EventArgs e)
        {
            try
            {
                if (currentDragNode != null)
                    currentDragNode.BackColor = Color.White;
                currentDragNode = null;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The image list was created inside components, so disposing the control releases it
            // as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentFileFolderViewControl));
            this.treeViewFolderView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonExpandAll = new System.Windows.Forms.Button();
            this.buttonCollapseAll = new System.Windows.Forms.Button();
            this.checkBoxShowFullFileName = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // treeViewFolderView
            // 
            this.treeViewFolderView.AllowDrop = true;
            this.treeViewFolderView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewFolderView.FullRowSelect = true;
            this.treeViewFolderView.HideSelection = false;
            this.treeViewFolderView.ImageIndex = 0;
            this.treeViewFolderView.ImageList = this.imageList;
            this.treeViewFolderView.Location = new System.Drawing.Point(0, 26);
            this.treeViewFolderView.Name = "treeViewFolderView";
            this.treeViewFolderView.SelectedImageIndex = 0;
            this.treeViewFolderView.Size = new System.Drawing.Size(689, 518);
            this.treeViewFolderView.TabIndex = 0;
            this.treeViewFolderView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolderView_AfterSelect);
            this.treeViewFolderView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewFolderView_DragDrop);
            this.treeViewFolderView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewFolderView_DragEnter);
            this.treeViewFolderView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewFolderView_DragOver);
            this.treeViewFolderView.DragLeave += new System.EventHandler(this.treeViewFolderView_DragLeave);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Binary data.ico");
            this.imageList.Images.SetKeyName(1, "Undo.ico");
            this.imageList.Images.SetKeyName(2, "help.ico");
            this.imageList.Images.SetKeyName(3, "Burn dustbin.ico");
            this.imageList.Images.SetKeyName(4, "Edit (pencil).png");
            this.imageList.Images.SetKeyName(5, "Text.png");
            this.imageList.Images.SetKeyName(6, "Cancel.png");
            this.imageList.Images.SetKeyName(7, "Add v2.png");
            this.imageList.Images.SetKeyName(8, "Blank.ico");
            this.imageList.Images.SetKeyName(9, "Pinion.ico");
            this.imageList.Images.SetKeyName(10, "Database.png");
            // 
            // buttonExpandAll
            // 
            this.buttonExpandAll.Location = new System.Drawing.Point(0, 0);
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.Size = new System.Drawing.Size(75, 23);
            this.buttonExpandAll.TabIndex = 1;
            this.buttonExpandAll.Text = "Expand all";
            this.buttonExpandAll.UseVisualStyleBackColor = true;
            this.buttonExpandAll.Click += new System.EventHandler(this.buttonExpandAll_Click);
            // 
            // buttonCollapseAll
            // 
            this.buttonCollapseAll.Location = new System.Drawing.Point(81, 0);
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.Size = new System.Drawing.Size(75, 23);
            this.buttonCollapseAll.TabIndex = 2;
            this.buttonCollapseAll.Text = "Collapse all";
            this.buttonCollapseAll.UseVisualStyleBackColor = true;
            this.buttonCollapseAll.Click += new System.EventHandler(this.buttonCollapseAll_Click);
            // 
            // checkBoxShowFullFileName
            // 
            this.checkBoxShowFullFileName.AutoSize = true;
            this.checkBoxShowFullFileName.Location = new System.Drawing.Point(162, 4);
            this.checkBoxShowFullFileName.Name = "checkBoxShowFullFileName";
            this.checkBoxShowFullFileName.Size = new System.Drawing.Size(114, 17);
            this.checkBoxShowFullFileName.TabIndex = 3;
            this.checkBoxShowFullFileName.Text = "Show full file name";
            this.checkBoxShowFullFileName.UseVisualStyleBackColor = true;
            this.checkBoxShowFullFileName.CheckedChanged += new System.EventHandler(this.checkBoxShowFullFileName_CheckedChanged);
            // 
            // ContentFileFolderViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxShowFullFileName);
            this.Controls.Add(this.buttonCollapseAll);
            this.Controls.Add(this.buttonExpandAll);
            this.Controls.Add(this.treeViewFolderView);
            this.Name = "ContentFileFolderViewControl";
            this.Size = new System.Drawing.Size(689, 544);
            this.ResumeLayout(false);
            this.PerformLayout();
            Localization.ControlLocalizer.load_resources(this);

        }
        #endregion

        /// <summary>
        /// Each node's Tag is a GSFile, GSFolder or GSContentFileWrapper, and the methods here tell
        /// node kinds apart only by that Tag.
        /// </summary>
        private TreeView treeViewFolderView;
        private ImageList imageList;
        private Button buttonExpandAll;
        private Button buttonCollapseAll;
        private CheckBox checkBoxShowFullFileName;
        /// <summary>
        /// Node under the pointer during a drag: highlighted by DragOver, reset to White by
        /// DragDrop and DragLeave, and null when the pointer is outside any node.
        /// </summary>
        private TreeNode currentDragNode;

        #endregion
        /// <summary>
        /// Project last passed to LoadGSFileTree; it is null until then, and Extract and drops go
        /// through it.
        /// </summary>
        private GSFileProject fileProject;
        /// <summary>
        /// Set only by the Settings property; holds the ShowFullFileName and LastExtractionFolder
        /// values read and written here.
        /// </summary>
        private Settings settings;
	}
}
