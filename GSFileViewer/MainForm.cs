/*
 * Main window that lets a user open, build, inspect, edit and re-save GS archive files through a
 * content tree, a search panel and an information panel. The constructor creates an empty
 * GSFileProject, and MainForm_Load then creates the shared Settings object and hands it to the
 * tree and search controls. Every later action reads the current selection from
 * contentFileFolderViewControl and acts on the project, the selected GSFile, a folder or a content
 * file. CheckButtons recomputes which menu items and buttons are enabled from that selection, and
 * the menus call it each time they open. Each event handler wraps its work in a wait cursor and
 * shows any exception in a message box, so helper methods may simply throw.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GSFileViewer.Properties;
using GSFileLibrary;

namespace GSFileViewer
{
    /// <summary>
    /// 描述用于管理 GS 文件加载等操作的主窗口。
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 获取或设置当前打开的 GS 项目。
        /// </summary>
        private GSFileLibrary.GSFileProject fileProject;

        /// <summary>
        /// 获取或设置程序设置。
        /// </summary>
        private GSFileLibrary.Settings settings;

        /// <summary>
        /// 获取或设置程序启动时从命令行指定的路径。
        /// </summary>
        private string[] commandLineArguments;

        /// <summary>
        /// 用特定的命令行参数初始化一个 GSFileViewer.MainForm 类实例。
        /// </summary>
        /// <param name="commandLineArguments">程序启动时的命令行参数。</param>
        public MainForm(string[] commandLineArguments)
        {
            // Must run first, because every control field used below and in the handlers is
            // created inside InitializeComponent.
            InitializeComponent();

            // Only stored here; MainForm_Load reads it after settings and window geometry are
            // restored, so a file given on the command line opens in the restored layout.
            this.commandLineArguments = commandLineArguments;

            // The project starts empty. The settings field stays null until MainForm_Load runs, so
            // any method that touches this.settings depends on Load having happened first.
            this.fileProject = new GSFileLibrary.GSFileProject();
        }

        /// <summary>
        /// 显示选定的 GS 文件头信息。
        /// </summary>
        private void ShowFileHeader()
        {
            // 获取选定的 GS 文件。
            GSFile selectedFile = this.contentFileFolderViewControl.GetSelectedFile();

            // With no GS file selected, nothing happens and no message is shown, unlike most other
            // actions here.
            if (selectedFile != null)
            {
                // The viewer receives the selected GSFile itself, not the whole project, so it
                // shows the headers of one archive only.
                ViewFileInformationForm viewFileInformationForm = new ViewFileInformationForm(selectedFile);

                // Modal, so the main window is blocked until the header view is closed.
                viewFileInformationForm.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // explicitly here; the same pattern is used for the rename dialog and the add
                // dialog.
                viewFileInformationForm.Dispose();
            }
        }

        /// <summary>
        /// 弹出对话框要求保存选定的文件或文件夹。
        /// </summary>
        private void ExtractContentTo()
        {
            // Both selections are read up front. A selected content file takes precedence, and the
            // folder is used only when there is no content file wrapper at all.
            GSContentFileWrapper contentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();
            // May be null when the tree selection is a content file or a whole GS file rather than
            // a folder.
            GSFolder folder = this.contentFileFolderViewControl.GetSelectedFolder();

            // If the wrapper exists but its ContentFile is null, neither branch below runs: no
            // dialog opens and no message appears.
            if (contentFileWrapper != null)
            {
                // The wrapper is the tree-side holder; the actual archive entry that knows how to
                // extract itself is its ContentFile.
                GSContentFile selectedContentFile = contentFileWrapper.ContentFile;

                if (selectedContentFile != null)
                {
                    // 弹出对话框指定提取的输出路径。
                    SaveFileDialog saveContentFileDialog = new SaveFileDialog();

                    // The remembered path from the last single-file extraction is used to choose
                    // the starting directory.
                    if (this.settings.SettingsData.ContainsKey("LastSaveFileSingle"))
                    {
                        // This FileName value matters only for computing InitialDirectory on the
                        // next line, because it is replaced by the entry's own name below.
                        saveContentFileDialog.FileName = this.settings.SettingsData["LastSaveFileSingle"];
                        // Example: a stored value of C:\out\a.dds makes the dialog start in
                        // C:\out.
                        saveContentFileDialog.InitialDirectory = Path.GetDirectoryName(saveContentFileDialog.FileName);
                    }

                    // The suggested name is always the entry's own file name, so the user starts
                    // from the archive's name inside the last used directory.
                    saveContentFileDialog.FileName = selectedContentFile.FileName;
                    // AddExtension appends the filter's extension only when the typed name has
                    // none; with the all-files filter, names are kept as typed.
                    saveContentFileDialog.AddExtension = true;
                    // The target file may be new, but its directory must already exist.
                    saveContentFileDialog.CheckFileExists = false;
                    saveContentFileDialog.CheckPathExists = true;
                    // Single all-files filter, since content entries can be of any type.
                    saveContentFileDialog.Filter = "所有文件 (*.*)|*.*";
                    saveContentFileDialog.FilterIndex = 0;
                    // Lets names such as model.tar.gz keep their whole dotted extension.
                    saveContentFileDialog.SupportMultiDottedExtensions = true;
                    // No overwrite question is asked; an existing file is silently replaced by the
                    // delete-then-extract step below.
                    saveContentFileDialog.OverwritePrompt = false;

                    // Cancelling the dialog leaves settings untouched and extracts nothing.
                    if (saveContentFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Remembered before extraction, so the path is kept even if the extraction
                        // then throws.
                        this.settings.SetValue("LastSaveFileSingle", saveContentFileDialog.FileName);

                        // 如果已经存在文件则删除。
                        if (File.Exists(saveContentFileDialog.FileName) == true)
                            File.Delete(saveContentFileDialog.FileName);

                        // 提取资源文件。
                        selectedContentFile.Extract(saveContentFileDialog.FileName);
                    }
                }
            }
            else
            {
                // Folder extraction writes the whole folder into a chosen directory rather than
                // asking for a file name.
                if (folder != null)
                {
                    // Unlike the save dialogs, this dialog is not disposed here.
                    FolderBrowserDialog saveFolderBrowserDialog = new FolderBrowserDialog();

                    // The single-folder key wins. The whole-archive key LastExtractionFolder is
                    // only a fallback, and it is never written by this method.
                    if (this.settings.SettingsData.ContainsKey("LastExtractionFolderSingle"))
                    {
                        // If the stored path no longer exists, the browser dialog simply starts
                        // without that selection.
                        saveFolderBrowserDialog.SelectedPath = this.settings.SettingsData["LastExtractionFolderSingle"];
                    }
                    else
                    {
                        // Falls back to the directory used for whole-archive extraction.
                        if (this.settings.SettingsData.ContainsKey("LastExtractionFolder"))
                        {
                            // Read only; the fallback key is not changed here.
                            saveFolderBrowserDialog.SelectedPath = this.settings.SettingsData["LastExtractionFolder"];
                        }
                    }
                    // The description names the folder being extracted, so the user can see which
                    // folder the chosen directory will receive.
                    saveFolderBrowserDialog.Description = "选择要保存到的文件夹。已选定：“" + folder.FolderName + "”";
                    // Lets the user create the target directory from inside the dialog.
                    saveFolderBrowserDialog.ShowNewFolderButton = true;

                    // Cancel leaves settings unchanged and extracts nothing.
                    if (saveFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        // From now on this key takes precedence over LastExtractionFolder for
                        // folder extraction.
                        this.settings.SetValue("LastExtractionFolderSingle", saveFolderBrowserDialog.SelectedPath);

                        // The folder writes its own contents below the chosen path; layout and
                        // overwrite behaviour are decided by GSFolder.Extract.
                        folder.Extract(saveFolderBrowserDialog.SelectedPath);
                    }
                }
                else
                {
                    // Reached when neither a content file nor a folder is selected, for example
                    // when a whole GS file node is selected.
                    MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// 提取已经选定的内容文件，不要求指定输出目录。
        /// </summary>
        private void ExtractContent()
        {
            // 获取在内容树中视图选择的 GS 内容文件。
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();

            // Folders are not handled here; only a content file selection extracts, anything else
            // shows the information box.
            if (selectedContentFileWrapper != null)
            {
                // A wrapper whose ContentFile is null is skipped silently, without the message
                // box.
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                // No output path is given, so the destination comes from GSContentFile.Extract
                // itself; use ExtractContentTo for a user-chosen path.
                if (selectedContentFile != null)
                {
                    // 提取 GS 内容文件。
                    selectedContentFile.Extract();
                }
            }
            else
            {
                MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Creates a new, empty GS file inside the current project and shows it. Unlike OpenFile,
        /// it does not update the file count in the status bar.
        /// </summary>
        private void NewFile()
        {
            // Adds the new file to the existing project; files that are already open stay open.
            this.fileProject.NewFile();

            // The tree is rebuilt from the whole project, so the new file appears next to any open
            // ones.
            this.contentFileFolderViewControl.LoadGSFileTree(this.fileProject);
            // Reassigned so the search panel sees the project's updated file list.
            this.gsFileSearcherControl.OpenedFileProject = this.fileProject;

            // Recomputed because the selection may have changed after the tree reload.
            CheckButtons();
        }

        /// <summary>
        /// 打开 GS 文件。
        /// </summary>
        /// <param name="fileName">GS 文件的路径。</param>
        private void OpenFile(string fileName)
        {
            // A path that does not exist is ignored without any message; the dialog overload
            // prevents this with CheckFileExists, but command-line paths are checked again here.
            if (File.Exists(fileName) == true)
            {
                // 检查文件是否已经打开。
                if (this.fileProject.IsFileOpened(fileName) == true)
                {
                    // 文件已经被打开，通知用户。
                    MessageBox.Show(string.Format("文件 {0} 已经在窗口打开。", fileName), "文件已经打开", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // 文件没有被打开，可以继续打开。
                    this.Enabled = false;        // 禁用窗体交互性。
                    // The window is disabled before the wait cursor is set. WriteToLog pumps
                    // messages, and a disabled form cannot take clicks or keys while the file
                    // loads.
                    this.UseWaitCursor = true;   // 设置等待鼠标指针。

                    // The catch restores the window and rethrows, so the calling event handler can
                    // report the error in its message box.
                    try
                    {
                        // Also puts the text into the status bar and repaints it before the slow
                        // load starts.
                        WriteToLog(string.Format("打开文件 {0} 开始...", fileName));

                        // 打开 GS 文件。
                        this.fileProject.OpenFile(fileName);

                        // 更新内容树。
                        this.contentFileFolderViewControl.LoadGSFileTree(this.fileProject);
                        // The searcher gets the same project object, so search results point into
                        // the tree's data.
                        this.gsFileSearcherControl.OpenedFileProject = this.fileProject;

                        // Written only on success; after a failure the status bar keeps the
                        // "started" message.
                        WriteToLog(string.Format("打开文件 {0} 完成...", fileName));

                        // CountOfFiles is read from the whole project, so with two archives open
                        // it shows the total for both.
                        this.toolStripStatusLabelFileCount.Text = "文件计数：" + this.fileProject.CountOfFiles.ToString();
                    }
                    catch (Exception)
                    {
                        // The restore must happen before rethrowing; otherwise the window would
                        // stay disabled with a wait cursor after the error box closes.
                        this.UseWaitCursor = false;   // 恢复鼠标指针。
                        this.Enabled = true;        // 启用窗体交互性。

                        // 设置 TopMost 来强制窗口变为激活。
                        TopMost = true;
                        // Switching TopMost on and straight off brings the window to the front
                        // after it was disabled, without leaving it always on top.
                        TopMost = false;

                        // Plain throw keeps the original stack trace for the handler's
                        // ex.ToString() message.
                        throw;
                    }

                    // Success path repeats the same restore steps as the catch block.
                    this.UseWaitCursor = false;   // 恢复鼠标指针。
                    this.Enabled = true;        // 启用窗体交互性。

                    // 设置 TopMost 来强制窗口变为激活。
                    TopMost = true;
                    // Same on-then-off TopMost toggle, used only to bring the window forward.
                    TopMost = false;
                }
            }
        }

        /// <summary>
        /// 弹出对话框要求指定 GS 文件路径。
        /// </summary>
        private void OpenFile()
        {
            // 使用对话框要求用户输入游戏数据文件。
            OpenFileDialog openGSFileDialog = new OpenFileDialog();

            // Pre-fills the dialog with the last opened file and starts it in that file's
            // directory.
            if (this.settings.SettingsData.ContainsKey("LastOpenedFile"))
            {
                // Key written below after each confirmed choice.
                openGSFileDialog.FileName = this.settings.SettingsData["LastOpenedFile"];
                // Example: a stored value of D:\game\data\base.gs makes the dialog start in
                // D:\game\data.
                openGSFileDialog.InitialDirectory = Path.GetDirectoryName(openGSFileDialog.FileName);
            }

            // Guarantees the chosen path exists, so the File.Exists check in OpenFile(string)
            // passes for dialog choices.
            openGSFileDialog.CheckFileExists = true;
            openGSFileDialog.CheckPathExists = true;
            // Appended to names typed without an extension.
            openGSFileDialog.DefaultExt = "gs";
            // Filter pairs are separated by '|': GS files first, then all files.
            openGSFileDialog.Filter = "GS 文件|*.gs|所有文件|*.*";
            // FilterIndex counts from 1 in Windows Forms; the value 0 is passed through as given.
            openGSFileDialog.FilterIndex = 0;

            // Cancel skips both the settings update and the open, but CheckButtons still runs.
            if (openGSFileDialog.ShowDialog() == DialogResult.OK)
            {
                // 记住上次打开的文件路径。
                this.settings.SetValue("LastOpenedFile", openGSFileDialog.FileName);

                // 打开 GS 文件。
                OpenFile(openGSFileDialog.FileName);
            }

            // Skipped when OpenFile(string) throws, because the exception leaves this method
            // before reaching here; the handler's catch then shows the error.
            CheckButtons();
        }

        /// <summary>
        /// 将消息写入日志。
        /// </summary>
        /// <param name="message">要输出的消息。</param>
        private void WriteToLog(string message)
        {
            // 将消息写入跟踪输出。
            Trace.WriteLine(message);

            // 设置状态栏的状态消息。
            this.toolStripStatusLabelState.Text = message;

            // 处理挂起的窗口消息。
            Application.DoEvents();
        }

        /// <summary>
        /// 检查图标是否可用。
        /// </summary>
        private void CheckButtons()
        {
            // 检查选定的文件。
            GSFile selectedFile = this.contentFileFolderViewControl.GetSelectedFile();

            // File-level actions (save, whole-file extract, add content, headers) depend only on
            // whether a GS file node is chosen in the tree.
            if (selectedFile == null)
            {
                // Each file-level item is set in both states, so the result depends only on the
                // current selection and not on earlier calls.
                this.repackDataToolStripMenuItem.Enabled = false;
                this.extractWholeGSFileToFolderToolStripMenuItem.Enabled = false;
                this.buttonExtractData.Enabled = false;
                this.buttonRepack.Enabled = false;
                this.addNewContentToolStripMenuItem.Enabled = false;
                this.addNewContentToolStripMenuItem1.Enabled = false;
                // Header view needs a GSFile, same as the other file-level actions.
                this.showFileHeadersToolStripMenuItem.Enabled = false;
            }
            else
            {
                // The toolbar buttons and their matching menu items are kept in step.
                this.repackDataToolStripMenuItem.Enabled = true;
                this.extractWholeGSFileToFolderToolStripMenuItem.Enabled = true;
                this.buttonExtractData.Enabled = true;
                this.buttonRepack.Enabled = true;
                this.addNewContentToolStripMenuItem.Enabled = true;
                this.addNewContentToolStripMenuItem1.Enabled = true;
                this.showFileHeadersToolStripMenuItem.Enabled = true;
            }

            // Content-level items are decided separately from file-level items, so both groups can
            // be enabled at once.
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();
            // Read for the Extract to... items only, because ExtractContentTo is the one content
            // action that also works on folders.
            GSFolder selectedFolder = this.contentFileFolderViewControl.GetSelectedFolder();

            // Three cases follow: wrapper with a content file, wrapper with no content file, and
            // no wrapper at all.
            if (selectedContentFileWrapper != null)
            {
                // The entry's flags below drive which toggle items are offered.
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                if (selectedContentFile != null)
                {
                    // Get original is offered only for an entry whose Extracted flag is set.
                    if (selectedContentFile.Extracted == true)
                    {
                        // The main menu item and the context menu item are always set together.
                        this.getOriginalToolStripMenuItem1.Enabled = true;
                        this.getOriginalToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        this.getOriginalToolStripMenuItem1.Enabled = false;
                        this.getOriginalToolStripMenuItem.Enabled = false;
                    }

                    // Include and Exclude are mutually exclusive: only the action that would
                    // change the current IncludeToArchive state is enabled.
                    if (selectedContentFile.IncludeToArchive == true)
                    {
                        // Example: an entry with IncludeToArchive true enables only Exclude from
                        // archive in both menus.
                        this.excludeFromPackingToolStripMenuItem.Enabled = true;
                        this.excludeFromPackingToolStripMenuItem1.Enabled = true;
                        this.includeToArchiveToolStripMenuItem.Enabled = false;
                        this.includeToArchiveToolStripMenuItem1.Enabled = false;
                    }
                    else
                    {
                        // With IncludeToArchive false, only Include to archive is enabled.
                        this.includeToArchiveToolStripMenuItem.Enabled = true;
                        this.includeToArchiveToolStripMenuItem1.Enabled = true;
                        this.excludeFromPackingToolStripMenuItem.Enabled = false;
                        this.excludeFromPackingToolStripMenuItem1.Enabled = false;
                    }

                    // Rename, edit and both extract actions need only a content file, with no flag
                    // check.
                    this.renameToolStripMenuItem.Enabled = true;
                    this.renameToolStripMenuItem1.Enabled = true;
                    this.editToolStripMenuItem.Enabled = true;
                    this.editToolStripMenuItem1.Enabled = true;

                    this.extractToolStripMenuItem.Enabled = true;
                    this.extractToolStripMenuItem1.Enabled = true;
                    this.extractToToolStripMenuItem.Enabled = true;
                    // Extract to... is enabled here even when a folder is also selected;
                    // ExtractContentTo then handles the content file.
                    this.extractToToolStripMenuItem1.Enabled = true;
                }
                else
                {
                    // A wrapper without a content file is treated like no content selection: every
                    // content action is turned off.
                    this.getOriginalToolStripMenuItem1.Enabled = false;
                    this.getOriginalToolStripMenuItem.Enabled = false;
                    this.editToolStripMenuItem1.Enabled = false;
                    this.editToolStripMenuItem.Enabled = false;
                    this.renameToolStripMenuItem.Enabled = false;
                    this.renameToolStripMenuItem1.Enabled = false;
                    this.excludeFromPackingToolStripMenuItem.Enabled = false;
                    this.excludeFromPackingToolStripMenuItem1.Enabled = false;
                    this.includeToArchiveToolStripMenuItem.Enabled = false;
                    this.includeToArchiveToolStripMenuItem1.Enabled = false;
                    this.extractToolStripMenuItem.Enabled = false;
                    this.extractToolStripMenuItem1.Enabled = false;

                    // Only Extract to... can still be enabled, and only when a folder is selected.
                    if (selectedFolder == null)
                    {
                        this.extractToToolStripMenuItem.Enabled = false;
                        this.extractToToolStripMenuItem1.Enabled = false;
                    }
                    else
                    {
                        // ExtractContentTo handles folders only when the wrapper is null, so in
                        // this case the enabled item leads to no action.
                        this.extractToToolStripMenuItem.Enabled = true;
                        this.extractToToolStripMenuItem1.Enabled = true;
                    }
                }
            }
            else
            {
                // No content file is selected: every content-only action is disabled.
                this.getOriginalToolStripMenuItem1.Enabled = false;
                this.getOriginalToolStripMenuItem.Enabled = false;
                this.editToolStripMenuItem1.Enabled = false;
                this.editToolStripMenuItem.Enabled = false;
                this.renameToolStripMenuItem.Enabled = false;
                this.renameToolStripMenuItem1.Enabled = false;
                this.excludeFromPackingToolStripMenuItem.Enabled = false;
                this.excludeFromPackingToolStripMenuItem1.Enabled = false;
                this.includeToArchiveToolStripMenuItem.Enabled = false;
                this.includeToArchiveToolStripMenuItem1.Enabled = false;
                this.extractToolStripMenuItem.Enabled = false;
                this.extractToolStripMenuItem1.Enabled = false;

                // Example: selecting a folder node gives a null wrapper and a folder, so Extract
                // to... is enabled and everything else in the content group is disabled.
                if (selectedFolder == null)
                {
                    this.extractToToolStripMenuItem.Enabled = false;
                    this.extractToToolStripMenuItem1.Enabled = false;
                }
                else
                {
                    // Leads to the folder branch of ExtractContentTo.
                    this.extractToToolStripMenuItem.Enabled = true;
                    this.extractToToolStripMenuItem1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 从已经选定的内容文件获取原始内容文件。
        /// </summary>
        private void GetOriginalFromSelectedContentFile()
        {
            // 获取在内容树中视图选择的 GS 内容文件。
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();

            // Called only from the Get original items, which CheckButtons enables only for entries
            // with Extracted set.
            if (selectedContentFileWrapper != null)
            {
                // A null content file is skipped without a message.
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                // Calls the same parameterless Extract as ExtractContent; what it writes and where
                // is decided by GSContentFile.
                if (selectedContentFile != null)
                {
                    // 提取 GS 内容文件。
                    selectedContentFile.Extract();
                }
            }
            else
            {
                MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 编辑当前被选中的内容文件。
        /// </summary>
        private void EditSelectedContentFile()
        {
            // 获取在内容树中视图选择的 GS 内容文件。
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();

            // Same selection checks as the other content actions: a missing wrapper shows a
            // message, and a missing content file is skipped silently.
            if (selectedContentFileWrapper != null)
            {
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                // How the entry is edited is decided by GSContentFile.Edit, not by this form.
                if (selectedContentFile != null)
                {
                    // 编辑选择的内容文件。
                    selectedContentFile.Edit();
                }
            }
            else
            {
                MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 将已经编辑该内容另存为一个新文件。
        /// </summary>
        private void Save()
        {
            // 检查选定的文件。
            GSFile selectedFile = this.contentFileFolderViewControl.GetSelectedFile();

            // Saving needs a selected GS file; the project is asked to write that one file to a
            // new path.
            if (selectedFile != null)
            {
                // 弹出对话框要求指定保存路径。
                SaveFileDialog saveContentFileDialog = new SaveFileDialog();

                // The target directory must exist, but the file itself may be new.
                saveContentFileDialog.CheckPathExists = true;
                saveContentFileDialog.CheckFileExists = false;
                // Defaults to the selected file's current path, so just pressing OK targets the
                // file that is open.
                saveContentFileDialog.FileName = selectedFile.FileName;
                // Example: a selected file E:\data\base.gs makes the dialog start in E:\data.
                saveContentFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(selectedFile.FileName);
                // Appended when the typed name has no extension.
                saveContentFileDialog.DefaultExt = "gs";
                saveContentFileDialog.Filter = "GS 文件|*.gs|所有文件|*.*";
                // The same as-given FilterIndex value is used as in the open dialog.
                saveContentFileDialog.FilterIndex = 0;
                // No overwrite question is asked, even when the target is the selected file
                // itself; any overwrite handling belongs to fileProject.Save.
                saveContentFileDialog.OverwritePrompt = false;

                // Cancel leaves the project unchanged.
                if (saveContentFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The window is disabled so no other action can change the project while it is
                    // being written.
                    this.Enabled = false;        // 禁用窗体交互性。
                    this.UseWaitCursor = true;   // 设置等待鼠标指针。

                    // The catch restores the window and rethrows so the calling handler reports
                    // the error.
                    try
                    {
                        // 保存 GS 文件。
                        this.fileProject.Save(selectedFile, saveContentFileDialog.FileName);
                    }
                    catch (Exception)
                    {
                        // Restored before rethrowing, as in OpenFile, so a failed save does not
                        // leave the window disabled.
                        this.UseWaitCursor = false;   // 恢复鼠标指针。
                        this.Enabled = true;        // 启用窗体交互性。

                        // 设置 TopMost 来强制窗口变为激活。
                        TopMost = true;
                        // On-then-off TopMost brings the window to the front after the long
                        // operation.
                        TopMost = false;

                        // Rethrown unchanged for the handler's message box.
                        throw;
                    }

                    // The success path repeats the restore steps.
                    this.UseWaitCursor = false;   // 恢复鼠标指针。
                    this.Enabled = true;        // 启用窗体交互性。

                    // 设置 TopMost 来强制窗口变为激活。
                    TopMost = true;
                    // Same activation toggle as in the catch block.
                    TopMost = false;
                }
            }
            else
            {
                // Reached when the tree selection is not a GS file, even if some file is loaded.
                MessageBox.Show("没有加载 GS 文件。", "没有加载 GS 文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 编辑当前被选中的内容文件。
        /// </summary>
        private void Edit()
        {
            // 获取在内容树中视图选择的 GS 内容文件。
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();

            // Same steps as EditSelectedContentFile, which is the method the Edit menu items call.
            if (selectedContentFileWrapper != null)
            {
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                if (selectedContentFile != null)
                {
                    // 编辑选择的内容文件。
                    selectedContentFile.Edit();
                }
            }
            else
            {
                // Same message as the other content actions for a missing selection.
                MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 从归档中排除选中的文件。
        /// </summary>
        private void ExcludeFromPacking()
        {
            // 获取在内容树中视图选择的 GS 内容文件。
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();

            // Only clears the flag. The menus are updated the next time they open, because
            // CheckButtons runs from their opening events.
            if (selectedContentFileWrapper != null)
            {
                // A wrapper without a content file is skipped silently.
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                // Whether the flag is honoured when the file is saved is up to the library's save
                // code.
                if (selectedContentFile != null)
                {
                    // 从归档中排除选定的内容文件。
                    selectedContentFile.IncludeToArchive = false;
                }
            }
            else
            {
                // Shown only when no content wrapper is selected.
                MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// 将选中的文件加入归档。
        /// </summary>
        private void IncludeToPacking()
        {
            // 获取在内容树中视图选择的 GS 内容文件。
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();

            // Counterpart of ExcludeFromPacking: it sets the flag back and leaves the menus to
            // refresh on their next opening.
            if (selectedContentFileWrapper != null)
            {
                // A wrapper without a content file is skipped silently.
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                // Sets the flag on the entry itself; the tree is not reloaded.
                if (selectedContentFile != null)
                {
                    // 将选择的内容文件加入压缩包
                    selectedContentFile.IncludeToArchive = true;
                }
            }
            else
            {
                // Shown only when no content wrapper is selected.
                MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 重命名选中的文件。
        /// </summary>
        private void Rename()
        {
            // 获取在内容树中视图选择的 GS 内容文件。
            GSContentFileWrapper selectedContentFileWrapper = this.contentFileFolderViewControl.GetSelectedContentFile();

            // Renaming is done in a modal dialog that receives the entry and changes it directly.
            if (selectedContentFileWrapper != null)
            {
                // A wrapper without a content file is skipped silently.
                GSContentFile selectedContentFile = selectedContentFileWrapper.ContentFile;

                // The dialog result is not checked and the tree is not reloaded here.
                if (selectedContentFile != null)
                {
                    // 重命名选择的内容文件。
                    RenameContentFileForm renameContentFileForm = new RenameContentFileForm(selectedContentFile);

                    // Blocks until the dialog closes.
                    renameContentFileForm.ShowDialog();
                    // Disposed explicitly, because a form shown with ShowDialog is not disposed
                    // when it closes.
                    renameContentFileForm.Dispose();
                }
            }
            else
            {
                // Shown when there is no content selection at all.
                MessageBox.Show("没有选择内容文件。", "没有选择内容文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 向选定的 GS 文件添加新内容。
        /// </summary>
        private void AddFile()
        {
            // 检查选定的文件。
            GSFile selectedFile = this.contentFileFolderViewControl.GetSelectedFile();

            // With no GS file selected, nothing happens; CheckButtons keeps the Add items disabled
            // in that case.
            if (selectedFile != null)
            {
                // 显示添加窗体。
                AddNewContentForm addNewContentForm = new AddNewContentForm(this.settings, selectedFile);

                // The tree is rebuilt only when the dialog returns OK, so a cancelled add leaves
                // the view as it was.
                if (addNewContentForm.ShowDialog() == DialogResult.OK)
                {
                    // The whole project tree is reloaded, which can reset the current selection in
                    // the view.
                    this.contentFileFolderViewControl.LoadGSFileTree(this.fileProject);
                }
                // Disposed whatever the result, after the reload.
                addNewContentForm.Dispose();
            }
        }

        /// <summary>
        /// Toolbar twin of the File &gt; Open item: both call OpenFile().
        /// </summary>
        private void buttonOpenGSFile_Click(object sender, EventArgs e)
        {
            // Cursor.Current is set back to Default at the end, whether OpenFile succeeded or its
            // exception was caught.
            Cursor.Current = Cursors.WaitCursor;

            // Repaints the form now, so the pressed button and the cursor show before the dialog
            // and the load block the message loop.
            Refresh();

            // Catches errors rethrown by OpenFile(string) after it has restored the window.
            try
            {
                // 打开 GS 文件。
                OpenFile();
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown to the user.
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Not reached if the message box itself throws, but every caught error returns here.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Saves everything that MainForm_Load restores, then closes the project. It runs for every
        /// close, including the one started from the Exit item.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 保存搜索设置。
            this.gsFileSearcherControl.SaveSettings();

            // Splitter positions are stored as decimal strings and read back with Convert.ToInt32
            // on load.
            this.settings.SetValue("HorizontalSplitterBarDistance", this.splitContainerHorizontal.SplitterDistance.ToString());
            this.settings.SetValue("VerticalSplitterBarDistance", this.splitContainerVertical.SplitterDistance.ToString());

            // Bounds are stored only in the Normal state, so the maximized size never overwrites
            // the restore size. Example: closing while maximized keeps the previous Normal bounds
            // and stores only the state "Maximized".
            if (this.WindowState == FormWindowState.Normal)
            {
                this.settings.SetValue("MainFormTop", this.Top.ToString());
                this.settings.SetValue("MainFormLeft", this.Left.ToString());
                this.settings.SetValue("MainFormWidth", this.Width.ToString());
                this.settings.SetValue("MainFormHeight", this.Height.ToString());
            }

            // The state is stored unless minimized, so the next start never opens minimized; it
            // is applied before the bounds.
            if (this.WindowState != FormWindowState.Minimized)
                this.settings.SetValue("MainFormWindowState", this.WindowState.ToString());

            // Writes the settings to storage before the project is closed; any exception here
            // escapes the closing event, because this handler has no catch.
            this.settings.Save();

            // Closing the project happens last, after all settings are saved.
            this.fileProject.Close();
        }

        /// <summary>
        /// Same action as the File menu's whole-file extract item; both delegate to the tree
        /// control.
        /// </summary>
        private void buttonExtractData_Click(object sender, EventArgs e)
        {
            // The wait cursor stays until the extraction returns or fails.
            Cursor.Current = Cursors.WaitCursor;

            // Repaints before the blocking extraction.
            Refresh();

            // The tree control decides what to extract and where; this form only reports errors.
            try
            {
                // 提取资源。
                this.contentFileFolderViewControl.Extract();
            }
            catch (Exception ex)
            {
                // The full exception text is shown.
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Cursor restored on both paths.
            Cursor.Current = Cursors.Default;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Settings exist only from this point on; the constructor leaves the field null.
            this.settings = new GSFileLibrary.Settings();

            // The tree and the search panel share this same Settings instance, so their values are
            // written by the Save call in FormClosing.
            this.contentFileFolderViewControl.Settings = this.settings;

            // The searcher's own SaveSettings, called in FormClosing, writes through this shared
            // object.
            this.gsFileSearcherControl.Settings = this.settings;

            // Parsed case-insensitively from the stored enum name. An unknown name makes
            // Enum.Parse throw, and a non-numeric stored number on the lines below makes
            // Convert.ToInt32 throw; this handler has no catch around them.
            if (this.settings.SettingsData.ContainsKey("MainFormWindowState")) this.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), this.settings.SettingsData["MainFormWindowState"], true);
            // Each bound is restored only if its key exists, so a first start keeps the designer's
            // 901x642 client size and default position.
            if (this.settings.SettingsData.ContainsKey("MainFormTop")) this.Top = Convert.ToInt32(this.settings.SettingsData["MainFormTop"]);
            if (this.settings.SettingsData.ContainsKey("MainFormLeft")) this.Left = Convert.ToInt32(this.settings.SettingsData["MainFormLeft"]);
            if (this.settings.SettingsData.ContainsKey("MainFormWidth")) this.Width = Convert.ToInt32(this.settings.SettingsData["MainFormWidth"]);
            if (this.settings.SettingsData.ContainsKey("MainFormHeight")) this.Height = Convert.ToInt32(this.settings.SettingsData["MainFormHeight"]);

            // Example: a stored value of "539" restores the designer's split between the tree and
            // the right-hand panes.
            if (this.settings.SettingsData.ContainsKey("HorizontalSplitterBarDistance")) this.splitContainerHorizontal.SplitterDistance = Convert.ToInt32(this.settings.SettingsData["HorizontalSplitterBarDistance"]);
            // The vertical container splits the search panel from the information panel.
            if (this.settings.SettingsData.ContainsKey("VerticalSplitterBarDistance")) this.splitContainerVertical.SplitterDistance = Convert.ToInt32(this.settings.SettingsData["VerticalSplitterBarDistance"]);

            // Only the first argument is used; any extra arguments are ignored.
            if (this.commandLineArguments.Length >= 1)
            {
                // The outer catch drops any error from checking the path, so a bad argument never
                // stops the window from loading.
                try
                {
                    // A path that does not exist is ignored silently.
                    if (File.Exists(this.commandLineArguments[0]) == true)
                    {
                        // Errors while opening are shown to the user, unlike errors from the path
                        // check.
                        try
                        {
                            // 打开 GS 文件。
                            OpenFile(this.commandLineArguments[0]);
                        }
                        catch (Exception ex)
                        {
                            // Same reporting format as the other handlers.
                            MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception)
                {
                    // 不处理文件路径来自命令行参数的异常。
                }
            }

            // Runs whether or not a file was opened, so the initial enabled state matches the
            // tree.
            CheckButtons();
        }

        /// <summary>
        /// Toolbar twin of the File &gt; Save item; both call Save.
        /// </summary>
        private void buttonRepack_Click(object sender, EventArgs e)
        {
            // No Refresh here, unlike the open and extract buttons.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Save restores the window itself before rethrowing, so this catch only shows the
                // error.
                Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shared by the main menu and the context menu Edit items.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Goes through EditSelectedContentFile, not Edit.
                EditSelectedContentFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shared by both Get original items.
        /// </summary>
        private void getOriginalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The item is enabled only for entries with Extracted set, per CheckButtons.
                GetOriginalFromSelectedContentFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Re-evaluates the enabled states each time the context menu is about to open, so changes
        /// made since the last selection are reflected.
        /// </summary>
        private void contextMenuStripFiles_Opening(object sender, CancelEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The opening is never cancelled; an error only shows a message.
                CheckButtons();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Does the same for the Content menu in the main menu bar.
        /// </summary>
        private void contentToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Needed because include/exclude, rename and extract do not call CheckButtons
                // after they change the entry.
                CheckButtons();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Menu twin of buttonOpenGSFile_Click, without the extra Refresh.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                OpenFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Closes the project, then the form. this.Close raises FormClosing, which saves settings
        /// and also calls fileProject.Close.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // If this throws, the form is not closed and the error is shown instead.
                this.fileProject.Close();

                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Menu twin of buttonRepack_Click.
        /// </summary>
        private void repackDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shared by both Rename items.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                Rename();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shared by both Exclude from archive items.
        /// </summary>
        private void excludeFromPackingToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                ExcludeFromPacking();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shared by both Include to archive items.
        /// </summary>
        private void includeToArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                IncludeToPacking();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shared by both Add new content items.
        /// </summary>
        private void addNewContentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                AddFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Menu twin of buttonExtractData_Click, without the Refresh call.
        /// </summary>
        private void extractWholeGSFileToFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 提取资源。
                this.contentFileFolderViewControl.Extract();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Extracts to the entry's own location; the Extract to... items ask for a path instead.
        /// </summary>
        private void extractToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 提取选定的内容文件。
                ExtractContent();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles both content files and folders through ExtractContentTo.
        /// </summary>
        private void extractToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 弹出对话框指定提取的输出路径。
                ExtractContentTo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Raised by the tree when a content file is selected; the information panel shows that
        /// entry.
        /// </summary>
        private void contentFileFolderViewControl_SelectedContentFileChanged(object sender, GSFileLibrary.Events.GSSelectedContentFileChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 视图被选中的内容文件信息。
                this.contentFileInformationViewer.ViewContentFileInformation(e.ContentFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Folder selections show folder details in the same information panel.
        /// </summary>
        private void contentFileFolderViewControl_SelectedFolderChanged(object sender, GSFileLibrary.Events.GSSelectedFolderChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 视图被选中的文件夹信息。
                this.contentFileInformationViewer.ViewFolderInformation(e.Folder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// GS file node selections show file-level details.
        /// </summary>
        private void contentFileFolderViewControl_SelectedFileChanged(object sender, GSFileLibrary.Events.GSSelectedFileChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 视图被选中的文件信息。
                this.contentFileInformationViewer.ViewFileInformation(e.File);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A search result picked in the search panel is revealed in the tree. The tree may then
        /// raise its own selection events, which update the information panel.
        /// </summary>
        private void gsFileSearcherControl_SearchContentFileSelected(object sender, GSFileLibrary.Events.GSSelectedContentFileChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The result object comes from the project that the searcher was given in OpenFile
                // or NewFile.
                this.contentFileFolderViewControl.ViewContentFile(e.ContentFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Folder search results are revealed the same way.
        /// </summary>
        private void gsFileSearcherControl_SearchFolderElementSelected(object sender, GSFileLibrary.Events.GSSelectedFolderChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                this.contentFileFolderViewControl.ViewFolder(e.Folder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The About menu link items each pass a fixed web address to FileHelper.OpenWithDesktop,
        /// and any failure is shown in a message box.
        /// </summary>
        private void ciMNetHomepageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Which program opens the address is left to FileHelper.
                FileHelper.OpenWithDesktop("http://www.transit-community.example/index.php?page=Portal");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        private void wIKIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                FileHelper.OpenWithDesktop("http://www.transit-community.example/wiki/index.php?page=Index");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        private void checkForNewVerisonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                FileHelper.OpenWithDesktop("http://www.transit-community.example/index.php?page=DatabaseItem&id=4");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        private void paradoxForumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                FileHelper.OpenWithDesktop("http://forum.paradoxplaza.com/forum/forumdisplay.php?552-Cities-in-Motion");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows a fixed information box; the catch follows the same pattern as every other
        /// handler.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                MessageBox.Show("感谢使用 GS 文件查看器\r\n开发：Velnonex\r\n汉化：VALRAVIK", "由 Velnonex 开发的 GS 文件查看器", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        private void gSFileViewerOnSourceforgeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                FileHelper.OpenWithDesktop("https://sourceforge.net/projects/gsfileviewer/develop");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Enabled only when a GS file is selected, per CheckButtons.
        /// </summary>
        private void showFileHeadersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                ShowFileHeader();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Errors from creating the new file or reloading the tree are shown, not rethrown.
        /// </summary>
        private void newGSFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                NewFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens a comparer window that needs no open project.
        /// </summary>
        private void fileContentComparerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // A new window is created on each click, so several comparers can be open at once.
                FileContentComparerForm form = new FileContentComparerForm();

                // Non-modal, so the main window stays usable while the comparer is open.
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }
    }
}
