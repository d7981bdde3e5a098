/*
 * A list view control that shows the properties of one archive item as Name/Value rows: a whole
 * GSFile, one GSFolder or one GSContentFile. Each public View method stores its item in one of
 * three fields and clears the other two, then calls LoadInformationList, which rebuilds the rows
 * from whichever field is set and then fits the column widths. Because each view call clears the
 * other two fields, at most one field is non-null when the list is rebuilt.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GSFileLibrary;

namespace GSFileViewer
{
    public class ContentFileInformationViewer : UserControl
    {
        #region Variables

        /// <summary>
        /// Designer container released in Dispose; the designer code here creates nothing into it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filled by InitializeComponent with a docked, full-row-select details view holding the
        /// Name and Value columns.
        /// </summary>
        private ListView listViewInformations;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderValue;

        /// <summary>
        /// Only one of these three fields is set after any View call; LoadInformationList checks
        /// them in the order content file, folder, file.
        /// </summary>
        private GSContentFile contentFile;
        private GSFolder folder;
        private GSFile file;

        #endregion

        #region Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        ///
        protected override void Dispose( bool disposing )
        {
            // When disposing is false the call comes from the finalizer, so managed members such
            // as components are left alone and only the base class cleanup runs.
            if( disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
							
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// <remarks>Don't monkey with this function.</remarks>
        #region InitializeComponent
        private void InitializeComponent()
        {
            this.listViewInformations = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewInformations
            // 
            this.listViewInformations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue});
            this.listViewInformations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewInformations.FullRowSelect = true;
            this.listViewInformations.HideSelection = false;
            this.listViewInformations.Location = new System.Drawing.Point(0, 0);
            this.listViewInformations.Name = "listViewInformations";
            this.listViewInformations.Size = new System.Drawing.Size(376, 183);
            this.listViewInformations.TabIndex = 0;
            this.listViewInformations.UseCompatibleStateImageBehavior = false;
            this.listViewInformations.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            // 
            // ContentFileInformationViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewInformations);
            this.Name = "ContentFileInformationViewer";
            this.Size = new System.Drawing.Size(376, 183);
            this.ResumeLayout(false);
            Localization.ControlLocalizer.load_resources(this);

        }
        #endregion
        #endregion
        #region Constructor(s)

        public ContentFileInformationViewer()
        {
            // Builds the list view and applies localized resources; the list stays empty until one
            // of the View methods is called.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// file information 출력
        /// </summary>
        /// <param name="file"></param>
        public void ViewFileInformation(GSFile file)
        {
            this.file = file;
            // The other two fields are cleared because LoadInformationList gives a content file or
            // folder precedence over a file, so a stale one would hide the new file's rows.
            this.folder = null;

            this.contentFile = null;

            //리스트 초기화
            LoadInformationList();
        }

        /// <summary>
        /// content file information 출력
        /// </summary>
        /// <param name="contentFile"></param>
        public void ViewContentFileInformation(GSContentFile contentFile)
        {
            this.contentFile = contentFile;
            // Clearing folder and file keeps the list showing only this content file's rows.
            this.folder = null;

            this.file = null;

            //리스트 초기화
            LoadInformationList();
        }

        /// <summary>
        /// folder information 출력
        /// </summary>
        /// <param name="folder"></param>
        public void ViewFolderInformation(GSFolder folder)
        {
            // Clearing contentFile matters most here, since it is checked before folder and would
            // otherwise win.
            this.contentFile = null;
            this.file = null;

            this.folder = folder;

            //리스트 초기화
            LoadInformationList();
        }

        /// <summary>
        /// 리스트 값 초기화
        /// </summary>
        private void LoadInformationList()
        {
            // BeginUpdate suspends redrawing while all rows are removed and re-added; EndUpdate at
            // the end repaints once.
            this.listViewInformations.BeginUpdate();
            // Old rows are cleared so each call replaces the list rather than appending to it; if
            // all three fields are null the list is simply left empty.
            listViewInformations.Items.Clear();

            if (contentFile != null)
            {
                ListViewItem item;
                // Each row is a label in the Name column plus a sub-item in the Value column;
                // numeric properties are turned into text with ToString.
                item = new ListViewItem("类型"); item.SubItems.Add(contentFile.FileType); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件头类型"); item.SubItems.Add(contentFile.FileHeaderType.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件头大小"); item.SubItems.Add(contentFile.FileHeaderSize.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件路径"); item.SubItems.Add(contentFile.FilePath); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件路径和名称"); item.SubItems.Add(contentFile.FileNameAndPath); listViewInformations.Items.Add(item);
                item = new ListViewItem("压缩后大小"); item.SubItems.Add(contentFile.GSContentSize.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("压缩前大小"); item.SubItems.Add(contentFile.UncompressedFileSize.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("库指针"); item.SubItems.Add(contentFile.LibraryPointer.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("基准文件夹名称"); item.SubItems.Add(contentFile.BaseFolderName); listViewInformations.Items.Add(item);
                
            }
            else if (folder != null)
            {
                ListViewItem item;
                // A folder shows only two counts, taken from the sizes of its content file list
                // and subfolder list.
                item = new ListViewItem("内容文件计数"); item.SubItems.Add(folder.ContentFileList.Count.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("子文件夹计数"); item.SubItems.Add(folder.SubFolderList.Count.ToString()); listViewInformations.Items.Add(item);
            }
            else if (file != null)
            {
                ListViewItem item;
                // The subfolder count for a whole file is taken from its root folder.
                item = new ListViewItem("子文件夹计数"); item.SubItems.Add(file.RootFolder.SubFolderList.Count.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("GS 版本"); item.SubItems.Add(file.HeaderId); listViewInformations.Items.Add(item);
                item = new ListViewItem("基准文件夹名称"); item.SubItems.Add(file.BaseFolderName); listViewInformations.Items.Add(item);
                item = new ListViewItem("内容文件计数"); item.SubItems.Add(file.ContentFileList.Count.ToString()); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件计数（内容）"); item.SubItems.Add(file.FileCount.ToString()); listViewInformations.Items.Add(item);
                // When FileInfo is null the size row still appears, with a fixed placeholder text
                // instead of a length.
                item = new ListViewItem("文件大小"); if (file.FileInfo != null) item.SubItems.Add(file.FileInfo.Length.ToString()); else item.SubItems.Add("<未知>"); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件大小（内容）"); item.SubItems.Add(file.FileSize.ToString()); listViewInformations.Items.Add(item);
                // Each of the four chunk headers gives two rows, type and size, each shown as its
                // decimal value followed by the header's hex text in square brackets.
                item = new ListViewItem("文件信息头（模块类型）"); item.SubItems.Add(file.FileInfoChunkHeader.ChunkType.ToString() + " [" + file.FileInfoChunkHeader.GetHexChunkType() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件信息头（模块大小）"); item.SubItems.Add(file.FileInfoChunkHeader.ChunkSize.ToString() + " [" + file.FileInfoChunkHeader.GetHexChunkSize() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("资源信息头（模块类型）"); item.SubItems.Add(file.ResourceInfoChunkHeader.ChunkType.ToString() + " [" + file.ResourceInfoChunkHeader.GetHexChunkType() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("资源信息头（模块大小）"); item.SubItems.Add(file.ResourceInfoChunkHeader.ChunkSize.ToString() + " [" + file.ResourceInfoChunkHeader.GetHexChunkSize() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件数据头（模块类型）"); item.SubItems.Add(file.FileDataChunkHeader.ChunkType.ToString() + " [" + file.FileDataChunkHeader.GetHexChunkType() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("文件数据头（模块大小）"); item.SubItems.Add(file.FileDataChunkHeader.ChunkSize.ToString() + " [" + file.FileDataChunkHeader.GetHexChunkSize() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("脚注头（模块类型）"); item.SubItems.Add(file.FooterChunkHeader.ChunkType.ToString() + " [" + file.FooterChunkHeader.GetHexChunkType() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("脚注头（模块大小）"); item.SubItems.Add(file.FooterChunkHeader.ChunkSize.ToString() + " [" + file.FooterChunkHeader.GetHexChunkSize() + "]"); listViewInformations.Items.Add(item);
                item = new ListViewItem("脚注头（值）"); item.SubItems.Add(file.FootNote); listViewInformations.Items.Add(item);
            }
            // Widths are fitted after the rows are added so they match the new content, and before
            // EndUpdate so the list repaints only once.
            SizeColumns();
            this.listViewInformations.EndUpdate();
        }

        #region SizeColumns
        /// <summary>
        /// Resize the columns.
        /// </summary>
        private void SizeColumns()
        {
            foreach (ColumnHeader column in listViewInformations.Columns)
            {
                // In WinForms a width of -2 sizes a column to fit the wider of its header text and
                // its longest value.
                column.Width = -2;
            }
        }
        #endregion

        #endregion
    }
}
