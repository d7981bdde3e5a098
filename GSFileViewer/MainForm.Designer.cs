namespace GSFileViewer
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.contextMenuStripFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.getOriginalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.includeToArchiveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeFromPackingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.addNewContentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.extractToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.extractToToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonOpenGSFile = new System.Windows.Forms.Button();
            this.buttonExtractData = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFileCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonRepack = new System.Windows.Forms.Button();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newGSFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showFileHeadersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.repackDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.extractWholeGSFileToFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.fileContentComparerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.getOriginalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.includeToArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeFromPackingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.addNewContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.extractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ciMNetHomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wIKIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paradoxForumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForNewVerisonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.gSFileViewerOnSourceforgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerHorizontal = new System.Windows.Forms.SplitContainer();
            this.contentFileFolderViewControl = new ContentFileFolderViewControl();
            this.splitContainerVertical = new System.Windows.Forms.SplitContainer();
            this.gsFileSearcherControl = new GSFileSearcherControl();
            this.contentFileInformationViewer = new ContentFileInformationViewer();
            this.contextMenuStripFiles.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.splitContainerHorizontal.Panel1.SuspendLayout();
            this.splitContainerHorizontal.Panel2.SuspendLayout();
            this.splitContainerHorizontal.SuspendLayout();
            this.splitContainerVertical.Panel1.SuspendLayout();
            this.splitContainerVertical.Panel2.SuspendLayout();
            this.splitContainerVertical.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripFiles
            // 
            this.contextMenuStripFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.toolStripMenuItem1,
            this.getOriginalToolStripMenuItem,
            this.toolStripMenuItem7,
            this.renameToolStripMenuItem1,
            this.toolStripMenuItem8,
            this.includeToArchiveToolStripMenuItem1,
            this.excludeFromPackingToolStripMenuItem1,
            this.toolStripMenuItem11,
            this.addNewContentToolStripMenuItem1,
            this.toolStripMenuItem13,
            this.extractToolStripMenuItem1,
            this.extractToToolStripMenuItem1});
            this.contextMenuStripFiles.Name = "contextMenuStripFiles";
            this.contextMenuStripFiles.Size = new System.Drawing.Size(185, 210);
            this.contextMenuStripFiles.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripFiles_Opening);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Enabled = false;
            this.editToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editToolStripMenuItem.Image")));
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.editToolStripMenuItem.Text = "Edit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 6);
            // 
            // getOriginalToolStripMenuItem
            // 
            this.getOriginalToolStripMenuItem.Enabled = false;
            this.getOriginalToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("getOriginalToolStripMenuItem.Image")));
            this.getOriginalToolStripMenuItem.Name = "getOriginalToolStripMenuItem";
            this.getOriginalToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.getOriginalToolStripMenuItem.Text = "Get original";
            this.getOriginalToolStripMenuItem.Click += new System.EventHandler(this.getOriginalToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(181, 6);
            // 
            // renameToolStripMenuItem1
            // 
            this.renameToolStripMenuItem1.Enabled = false;
            this.renameToolStripMenuItem1.Image = global::GSFileViewer.Properties.Resources.Text;
            this.renameToolStripMenuItem1.Name = "renameToolStripMenuItem1";
            this.renameToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.renameToolStripMenuItem1.Text = "Rename...";
            this.renameToolStripMenuItem1.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(181, 6);
            // 
            // includeToArchiveToolStripMenuItem1
            // 
            this.includeToArchiveToolStripMenuItem1.Enabled = false;
            this.includeToArchiveToolStripMenuItem1.Image = global::GSFileViewer.Properties.Resources.Refresh;
            this.includeToArchiveToolStripMenuItem1.Name = "includeToArchiveToolStripMenuItem1";
            this.includeToArchiveToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.includeToArchiveToolStripMenuItem1.Text = "Include to archive";
            this.includeToArchiveToolStripMenuItem1.Click += new System.EventHandler(this.includeToArchiveToolStripMenuItem_Click);
            // 
            // excludeFromPackingToolStripMenuItem1
            // 
            this.excludeFromPackingToolStripMenuItem1.Enabled = false;
            this.excludeFromPackingToolStripMenuItem1.Image = global::GSFileViewer.Properties.Resources.Cancel;
            this.excludeFromPackingToolStripMenuItem1.Name = "excludeFromPackingToolStripMenuItem1";
            this.excludeFromPackingToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.excludeFromPackingToolStripMenuItem1.Text = "Exclude from archive";
            this.excludeFromPackingToolStripMenuItem1.Click += new System.EventHandler(this.excludeFromPackingToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(181, 6);
            // 
            // addNewContentToolStripMenuItem1
            // 
            this.addNewContentToolStripMenuItem1.Enabled = false;
            this.addNewContentToolStripMenuItem1.Image = global::GSFileViewer.Properties.Resources.Add_v2;
            this.addNewContentToolStripMenuItem1.Name = "addNewContentToolStripMenuItem1";
            this.addNewContentToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.addNewContentToolStripMenuItem1.Text = "Add new content";
            this.addNewContentToolStripMenuItem1.Click += new System.EventHandler(this.addNewContentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(181, 6);
            // 
            // extractToolStripMenuItem1
            // 
            this.extractToolStripMenuItem1.Enabled = false;
            this.extractToolStripMenuItem1.Image = global::GSFileViewer.Properties.Resources.Export_image;
            this.extractToolStripMenuItem1.Name = "extractToolStripMenuItem1";
            this.extractToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.extractToolStripMenuItem1.Text = "Extract";
            this.extractToolStripMenuItem1.Click += new System.EventHandler(this.extractToolStripMenuItem_Click);
            // 
            // extractToToolStripMenuItem1
            // 
            this.extractToToolStripMenuItem1.Enabled = false;
            this.extractToToolStripMenuItem1.Image = global::GSFileViewer.Properties.Resources.Export_image;
            this.extractToToolStripMenuItem1.Name = "extractToToolStripMenuItem1";
            this.extractToToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.extractToToolStripMenuItem1.Text = "Extract to...";
            this.extractToToolStripMenuItem1.Click += new System.EventHandler(this.extractToToolStripMenuItem_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Pinion.ico");
            this.imageList.Images.SetKeyName(1, "Undo.ico");
            this.imageList.Images.SetKeyName(2, "help.ico");
            this.imageList.Images.SetKeyName(3, "Burn dustbin.ico");
            this.imageList.Images.SetKeyName(4, "Edit (pencil).png");
            this.imageList.Images.SetKeyName(5, "Text.png");
            this.imageList.Images.SetKeyName(6, "Cancel.png");
            this.imageList.Images.SetKeyName(7, "Add v2.png");
            // 
            // buttonOpenGSFile
            // 
            this.buttonOpenGSFile.Location = new System.Drawing.Point(12, 27);
            this.buttonOpenGSFile.Name = "buttonOpenGSFile";
            this.buttonOpenGSFile.Size = new System.Drawing.Size(195, 23);
            this.buttonOpenGSFile.TabIndex = 0;
            this.buttonOpenGSFile.Text = "Open GS file...";
            this.buttonOpenGSFile.UseVisualStyleBackColor = true;
            this.buttonOpenGSFile.Click += new System.EventHandler(this.buttonOpenGSFile_Click);
            // 
            // buttonExtractData
            // 
            this.buttonExtractData.Location = new System.Drawing.Point(213, 27);
            this.buttonExtractData.Name = "buttonExtractData";
            this.buttonExtractData.Size = new System.Drawing.Size(195, 23);
            this.buttonExtractData.TabIndex = 1;
            this.buttonExtractData.Text = "Extract whole GS file to folder...";
            this.buttonExtractData.UseVisualStyleBackColor = true;
            this.buttonExtractData.Click += new System.EventHandler(this.buttonExtractData_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelState,
            this.toolStripStatusLabelFileCount,
            this.toolStripStatusLabelVersion});
            this.statusStrip.Location = new System.Drawing.Point(0, 618);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(901, 24);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripStatusLabelState
            // 
            this.toolStripStatusLabelState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelState.Name = "toolStripStatusLabelState";
            this.toolStripStatusLabelState.Size = new System.Drawing.Size(718, 19);
            this.toolStripStatusLabelState.Spring = true;
            // 
            // toolStripStatusLabelFileCount
            // 
            this.toolStripStatusLabelFileCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelFileCount.Name = "toolStripStatusLabelFileCount";
            this.toolStripStatusLabelFileCount.Size = new System.Drawing.Size(69, 19);
            this.toolStripStatusLabelFileCount.Text = "文件计数：";
            // 
            // toolStripStatusLabelVersion
            // 
            this.toolStripStatusLabelVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(68, 19);
            this.toolStripStatusLabelVersion.Text = "Version 2.0";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(615, 27);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(274, 23);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // buttonRepack
            // 
            this.buttonRepack.Location = new System.Drawing.Point(414, 27);
            this.buttonRepack.Name = "buttonRepack";
            this.buttonRepack.Size = new System.Drawing.Size(195, 23);
            this.buttonRepack.TabIndex = 2;
            this.buttonRepack.Text = "Save to new GS file...";
            this.buttonRepack.UseVisualStyleBackColor = true;
            this.buttonRepack.Click += new System.EventHandler(this.buttonRepack_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.contentToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(901, 24);
            this.menuStrip.TabIndex = 5;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newGSFileToolStripMenuItem,
            this.openToolStripMenuItem,
            this.showFileHeadersToolStripMenuItem,
            this.toolStripMenuItem5,
            this.repackDataToolStripMenuItem,
            this.toolStripMenuItem4,
            this.extractWholeGSFileToFolderToolStripMenuItem,
            this.toolStripMenuItem17,
            this.fileContentComparerToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileToolStripMenuItem.Image")));
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newGSFileToolStripMenuItem
            // 
            this.newGSFileToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Add_v2;
            this.newGSFileToolStripMenuItem.Name = "newGSFileToolStripMenuItem";
            this.newGSFileToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.newGSFileToolStripMenuItem.Text = "New GS file...";
            this.newGSFileToolStripMenuItem.Click += new System.EventHandler(this.newGSFileToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.openToolStripMenuItem.Text = "Open GS file...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // showFileHeadersToolStripMenuItem
            // 
            this.showFileHeadersToolStripMenuItem.Enabled = false;
            this.showFileHeadersToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Grid;
            this.showFileHeadersToolStripMenuItem.Name = "showFileHeadersToolStripMenuItem";
            this.showFileHeadersToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.showFileHeadersToolStripMenuItem.Text = "Show file headers...";
            this.showFileHeadersToolStripMenuItem.Click += new System.EventHandler(this.showFileHeadersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(234, 6);
            // 
            // repackDataToolStripMenuItem
            // 
            this.repackDataToolStripMenuItem.Enabled = false;
            this.repackDataToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("repackDataToolStripMenuItem.Image")));
            this.repackDataToolStripMenuItem.Name = "repackDataToolStripMenuItem";
            this.repackDataToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.repackDataToolStripMenuItem.Text = "Save to new GS file...";
            this.repackDataToolStripMenuItem.Click += new System.EventHandler(this.repackDataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(234, 6);
            // 
            // extractWholeGSFileToFolderToolStripMenuItem
            // 
            this.extractWholeGSFileToFolderToolStripMenuItem.Enabled = false;
            this.extractWholeGSFileToFolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("extractWholeGSFileToFolderToolStripMenuItem.Image")));
            this.extractWholeGSFileToFolderToolStripMenuItem.Name = "extractWholeGSFileToFolderToolStripMenuItem";
            this.extractWholeGSFileToFolderToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.extractWholeGSFileToFolderToolStripMenuItem.Text = "Extract whole GS file to folder...";
            this.extractWholeGSFileToFolderToolStripMenuItem.Click += new System.EventHandler(this.extractWholeGSFileToFolderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(234, 6);
            // 
            // fileContentComparerToolStripMenuItem
            // 
            this.fileContentComparerToolStripMenuItem.Name = "fileContentComparerToolStripMenuItem";
            this.fileContentComparerToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.fileContentComparerToolStripMenuItem.Text = "File content comparer...";
            this.fileContentComparerToolStripMenuItem.Click += new System.EventHandler(this.fileContentComparerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(234, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Exit;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // contentToolStripMenuItem
            // 
            this.contentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem1,
            this.toolStripMenuItem3,
            this.getOriginalToolStripMenuItem1,
            this.toolStripMenuItem6,
            this.renameToolStripMenuItem,
            this.toolStripMenuItem9,
            this.includeToArchiveToolStripMenuItem,
            this.excludeFromPackingToolStripMenuItem,
            this.toolStripMenuItem10,
            this.addNewContentToolStripMenuItem,
            this.toolStripMenuItem12,
            this.extractToolStripMenuItem,
            this.extractToToolStripMenuItem});
            this.contentToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("contentToolStripMenuItem.Image")));
            this.contentToolStripMenuItem.Name = "contentToolStripMenuItem";
            this.contentToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.contentToolStripMenuItem.Text = "Content";
            this.contentToolStripMenuItem.DropDownOpening += new System.EventHandler(this.contentToolStripMenuItem_DropDownOpening);
            // 
            // editToolStripMenuItem1
            // 
            this.editToolStripMenuItem1.Enabled = false;
            this.editToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("editToolStripMenuItem1.Image")));
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.editToolStripMenuItem1.Text = "Edit...";
            this.editToolStripMenuItem1.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(181, 6);
            // 
            // getOriginalToolStripMenuItem1
            // 
            this.getOriginalToolStripMenuItem1.Enabled = false;
            this.getOriginalToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("getOriginalToolStripMenuItem1.Image")));
            this.getOriginalToolStripMenuItem1.Name = "getOriginalToolStripMenuItem1";
            this.getOriginalToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.getOriginalToolStripMenuItem1.Text = "Get original";
            this.getOriginalToolStripMenuItem1.Click += new System.EventHandler(this.getOriginalToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(181, 6);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Enabled = false;
            this.renameToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Text;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.renameToolStripMenuItem.Text = "Rename...";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(181, 6);
            // 
            // includeToArchiveToolStripMenuItem
            // 
            this.includeToArchiveToolStripMenuItem.Enabled = false;
            this.includeToArchiveToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Refresh;
            this.includeToArchiveToolStripMenuItem.Name = "includeToArchiveToolStripMenuItem";
            this.includeToArchiveToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.includeToArchiveToolStripMenuItem.Text = "Include to archive";
            this.includeToArchiveToolStripMenuItem.Click += new System.EventHandler(this.includeToArchiveToolStripMenuItem_Click);
            // 
            // excludeFromPackingToolStripMenuItem
            // 
            this.excludeFromPackingToolStripMenuItem.Enabled = false;
            this.excludeFromPackingToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Cancel;
            this.excludeFromPackingToolStripMenuItem.Name = "excludeFromPackingToolStripMenuItem";
            this.excludeFromPackingToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.excludeFromPackingToolStripMenuItem.Text = "Exclude from archive";
            this.excludeFromPackingToolStripMenuItem.Click += new System.EventHandler(this.excludeFromPackingToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(181, 6);
            // 
            // addNewContentToolStripMenuItem
            // 
            this.addNewContentToolStripMenuItem.Enabled = false;
            this.addNewContentToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Add_v2;
            this.addNewContentToolStripMenuItem.Name = "addNewContentToolStripMenuItem";
            this.addNewContentToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.addNewContentToolStripMenuItem.Text = "Add new content...";
            this.addNewContentToolStripMenuItem.Click += new System.EventHandler(this.addNewContentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(181, 6);
            // 
            // extractToolStripMenuItem
            // 
            this.extractToolStripMenuItem.Enabled = false;
            this.extractToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Export_image;
            this.extractToolStripMenuItem.Name = "extractToolStripMenuItem";
            this.extractToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.extractToolStripMenuItem.Text = "Extract";
            this.extractToolStripMenuItem.Click += new System.EventHandler(this.extractToolStripMenuItem_Click);
            // 
            // extractToToolStripMenuItem
            // 
            this.extractToToolStripMenuItem.Enabled = false;
            this.extractToToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Export_image;
            this.extractToToolStripMenuItem.Name = "extractToToolStripMenuItem";
            this.extractToToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.extractToToolStripMenuItem.Text = "Extract to...";
            this.extractToToolStripMenuItem.Click += new System.EventHandler(this.extractToToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ciMNetHomepageToolStripMenuItem,
            this.wIKIToolStripMenuItem,
            this.paradoxForumToolStripMenuItem,
            this.toolStripMenuItem14,
            this.checkForNewVerisonToolStripMenuItem,
            this.toolStripMenuItem15,
            this.gSFileViewerOnSourceforgeToolStripMenuItem,
            this.toolStripMenuItem16,
            this.infoToolStripMenuItem});
            this.aboutToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Info;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // ciMNetHomepageToolStripMenuItem
            // 
            this.ciMNetHomepageToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Internet__Earth_;
            this.ciMNetHomepageToolStripMenuItem.Name = "ciMNetHomepageToolStripMenuItem";
            this.ciMNetHomepageToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.ciMNetHomepageToolStripMenuItem.Text = "CiM.Net Homepage...";
            this.ciMNetHomepageToolStripMenuItem.Click += new System.EventHandler(this.ciMNetHomepageToolStripMenuItem_Click);
            // 
            // wIKIToolStripMenuItem
            // 
            this.wIKIToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Help;
            this.wIKIToolStripMenuItem.Name = "wIKIToolStripMenuItem";
            this.wIKIToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.wIKIToolStripMenuItem.Text = "CiM.Net WIKI...";
            this.wIKIToolStripMenuItem.Click += new System.EventHandler(this.wIKIToolStripMenuItem_Click);
            // 
            // paradoxForumToolStripMenuItem
            // 
            this.paradoxForumToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Internet__Earth_;
            this.paradoxForumToolStripMenuItem.Name = "paradoxForumToolStripMenuItem";
            this.paradoxForumToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.paradoxForumToolStripMenuItem.Text = "Paradox forum...";
            this.paradoxForumToolStripMenuItem.Click += new System.EventHandler(this.paradoxForumToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(197, 6);
            // 
            // checkForNewVerisonToolStripMenuItem
            // 
            this.checkForNewVerisonToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Internet__Earth_;
            this.checkForNewVerisonToolStripMenuItem.Name = "checkForNewVerisonToolStripMenuItem";
            this.checkForNewVerisonToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.checkForNewVerisonToolStripMenuItem.Text = "Check for new verison...";
            this.checkForNewVerisonToolStripMenuItem.Click += new System.EventHandler(this.checkForNewVerisonToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(197, 6);
            // 
            // gSFileViewerOnSourceforgeToolStripMenuItem
            // 
            this.gSFileViewerOnSourceforgeToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Internet__Earth_;
            this.gSFileViewerOnSourceforgeToolStripMenuItem.Name = "gSFileViewerOnSourceforgeToolStripMenuItem";
            this.gSFileViewerOnSourceforgeToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.gSFileViewerOnSourceforgeToolStripMenuItem.Text = "GSFileViewer source...";
            this.gSFileViewerOnSourceforgeToolStripMenuItem.Click += new System.EventHandler(this.gSFileViewerOnSourceforgeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(197, 6);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Image = global::GSFileViewer.Properties.Resources.Info;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.infoToolStripMenuItem.Text = "Info...";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // splitContainerHorizontal
            // 
            this.splitContainerHorizontal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerHorizontal.Location = new System.Drawing.Point(12, 56);
            this.splitContainerHorizontal.Name = "splitContainerHorizontal";
            // 
            // splitContainerHorizontal.Panel1
            // 
            this.splitContainerHorizontal.Panel1.Controls.Add(this.contentFileFolderViewControl);
            // 
            // splitContainerHorizontal.Panel2
            // 
            this.splitContainerHorizontal.Panel2.Controls.Add(this.splitContainerVertical);
            this.splitContainerHorizontal.Size = new System.Drawing.Size(877, 559);
            this.splitContainerHorizontal.SplitterDistance = 539;
            this.splitContainerHorizontal.TabIndex = 6;
            // 
            // contentFileFolderViewControl
            // 
            this.contentFileFolderViewControl.ContextMenuStrip = this.contextMenuStripFiles;
            this.contentFileFolderViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentFileFolderViewControl.Location = new System.Drawing.Point(0, 0);
            this.contentFileFolderViewControl.Name = "contentFileFolderViewControl";
            this.contentFileFolderViewControl.Size = new System.Drawing.Size(539, 559);
            this.contentFileFolderViewControl.TabIndex = 0;
            this.contentFileFolderViewControl.SelectedContentFileChanged += new System.EventHandler<GSFileLibrary.Events.GSSelectedContentFileChangedEventArgs>(this.contentFileFolderViewControl_SelectedContentFileChanged);
            this.contentFileFolderViewControl.SelectedFolderChanged += new System.EventHandler<GSFileLibrary.Events.GSSelectedFolderChangedEventArgs>(this.contentFileFolderViewControl_SelectedFolderChanged);
            this.contentFileFolderViewControl.SelectedFileChanged += new System.EventHandler<GSFileLibrary.Events.GSSelectedFileChangedEventArgs>(this.contentFileFolderViewControl_SelectedFileChanged);
            // 
            // splitContainerVertical
            // 
            this.splitContainerVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerVertical.Location = new System.Drawing.Point(0, 0);
            this.splitContainerVertical.Name = "splitContainerVertical";
            this.splitContainerVertical.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerVertical.Panel1
            // 
            this.splitContainerVertical.Panel1.Controls.Add(this.gsFileSearcherControl);
            // 
            // splitContainerVertical.Panel2
            // 
            this.splitContainerVertical.Panel2.Controls.Add(this.contentFileInformationViewer);
            this.splitContainerVertical.Size = new System.Drawing.Size(334, 559);
            this.splitContainerVertical.SplitterDistance = 304;
            this.splitContainerVertical.TabIndex = 0;
            // 
            // gsFileSearcherControl
            // 
            this.gsFileSearcherControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gsFileSearcherControl.Location = new System.Drawing.Point(0, 0);
            this.gsFileSearcherControl.Name = "gsFileSearcherControl";
            this.gsFileSearcherControl.OpenedFileProject = null;
            this.gsFileSearcherControl.Size = new System.Drawing.Size(334, 304);
            this.gsFileSearcherControl.TabIndex = 0;
            this.gsFileSearcherControl.SearchContentFileSelected += new System.EventHandler<GSFileLibrary.Events.GSSelectedContentFileChangedEventArgs>(this.gsFileSearcherControl_SearchContentFileSelected);
            this.gsFileSearcherControl.SearchFolderElementSelected += new System.EventHandler<GSFileLibrary.Events.GSSelectedFolderChangedEventArgs>(this.gsFileSearcherControl_SearchFolderElementSelected);
            // 
            // contentFileInformationViewer
            // 
            this.contentFileInformationViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentFileInformationViewer.Location = new System.Drawing.Point(0, 0);
            this.contentFileInformationViewer.Name = "contentFileInformationViewer";
            this.contentFileInformationViewer.Size = new System.Drawing.Size(334, 251);
            this.contentFileInformationViewer.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 642);
            this.Controls.Add(this.splitContainerHorizontal);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.buttonRepack);
            this.Controls.Add(this.buttonOpenGSFile);
            this.Controls.Add(this.buttonExtractData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "GS File Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.contextMenuStripFiles.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainerHorizontal.Panel1.ResumeLayout(false);
            this.splitContainerHorizontal.Panel2.ResumeLayout(false);
            this.splitContainerHorizontal.ResumeLayout(false);
            this.splitContainerVertical.Panel1.ResumeLayout(false);
            this.splitContainerVertical.Panel2.ResumeLayout(false);
            this.splitContainerVertical.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            global::Localization.ControlLocalizer.load_resources(this);
        }

        private System.Windows.Forms.Button buttonOpenGSFile;
        private System.Windows.Forms.Button buttonExtractData;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelState;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonRepack;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFiles;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem getOriginalToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem getOriginalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem repackDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem extractWholeGSFileToFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excludeFromPackingToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excludeFromPackingToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFileCount;
        private System.Windows.Forms.ToolStripMenuItem includeToArchiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem includeToArchiveToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem addNewContentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem addNewContentToolStripMenuItem1;
        private ContentFileFolderViewControl contentFileFolderViewControl;
        private System.Windows.Forms.SplitContainer splitContainerHorizontal;
        private System.Windows.Forms.SplitContainer splitContainerVertical;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem extractToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extractToToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem extractToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem extractToToolStripMenuItem1;
        private ContentFileInformationViewer contentFileInformationViewer;
        private GSFileSearcherControl gsFileSearcherControl;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ciMNetHomepageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wIKIToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem checkForNewVerisonToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem paradoxForumToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gSFileViewerOnSourceforgeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showFileHeadersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newGSFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem fileContentComparerToolStripMenuItem;
    }
}
