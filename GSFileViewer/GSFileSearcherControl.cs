/*
 * Provides a search panel: the typed value is handed to the opened GSFileProject, whose
 * found-events add folder and content-file rows to a details list. Selecting a row raises it again
 * as a folder or content-file selection event for the host. A project must be assigned through
 * OpenedFileProject before searching, because that setter wires the found-events and enables the
 * input controls. Search history lives in the combo box: it is loaded when a Settings object is
 * assigned and written back by SaveSettings. Every event handler shows a wait cursor and reports
 * exceptions in a message box instead of letting them escape.
 */
namespace GSFileViewer
{
    using GSFileLibrary;
    using GSFileLibrary.Events;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GSFileSearcherControl : UserControl
    {
        private Button buttonSearch;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderPreview;
        private ComboBox comboBoxSearchValue;
        private IContainer components = null;
        private ImageList imageList;
        private Label labelSearch;
        private ListView listViewSearchResults;
        /// <summary>
        /// Set only through OpenedFileProject, so the found-event subscriptions always belong to
        /// the current project.
        /// </summary>
        private GSFileProject fileProject;
        /// <summary>
        /// Assigned by the Settings setter and dereferenced by SaveSettings, so it must be set
        /// before saving.
        /// </summary>
        private Settings settings;

        /// <summary>
        /// Raised when the selected result row holds something other than a GSFolder.
        /// </summary>
        public event EventHandler<GSSelectedContentFileChangedEventArgs> SearchContentFileSelected;

        /// <summary>
        /// Raised when the selected result row holds a GSFolder.
        /// </summary>
        public event EventHandler<GSSelectedFolderChangedEventArgs> SearchFolderElementSelected;

        public GSFileSearcherControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds one row per content-file match: the file name, the icon index the file reports, the
        /// file itself in Tag for later selection, and the preview text as the second column.
        /// </summary>
        private void AddSearchContentFileResult(GSContentFile contentFile, string preview)
        {
            // BeginUpdate and EndUpdate keep the list from redrawing while the row is built and
            // the columns are resized.
            this.listViewSearchResults.BeginUpdate();
            ListViewItem item = new ListViewItem(contentFile.FileName);
            item.ImageIndex = contentFile.GetImageIndex();
            item.Tag = contentFile;
            item.SubItems.Add(preview);
            this.listViewSearchResults.Items.Add(item);
            // Resizing after every add lets the column widths follow the widest entry so far.
            this.SizeColumnHeaders();
            this.listViewSearchResults.EndUpdate();
        }

        private void AddSearchFolderResult(GSFolder folder)
        {
            this.listViewSearchResults.BeginUpdate();
            ListViewItem item = new ListViewItem(folder.FolderName);
            // Folders always use image 8, keyed "Blank.ico" in InitializeComponent; the empty
            // sub-item keeps the Preview cell present for the row.
            item.ImageIndex = 8;
            item.Tag = folder;
            item.SubItems.Add("");
            this.listViewSearchResults.Items.Add(item);
            this.SizeColumnHeaders();
            this.listViewSearchResults.EndUpdate();
        }

        /// <summary>
        /// Searches with the combo box's current text. The key handlers also call it with null
        /// arguments, which it never reads.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.Search(this.comboBoxSearchValue.Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Enter typed in the combo box ('\r') starts the same search as the button.
        /// </summary>
        private void comboBoxSearchValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (e.KeyChar == '\r')
                {
                    this.buttonSearch_Click(null, null);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs the same button handler when the Return key is released in the combo box.
        /// </summary>
        private void comboBoxSearchValue_KeyUp(object sender, KeyEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.buttonSearch_Click(null, null);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// components owns imageList, because imageList was created with it as its container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The search button starts disabled and is only enabled once a project is assigned. The
        /// list shows details in single, full-row selection, and the localizer runs after all
        /// controls are added and layout is resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GSFileSearcherControl));
            this.buttonSearch = new Button();
            this.labelSearch = new Label();
            this.listViewSearchResults = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderPreview = new ColumnHeader();
            this.imageList = new ImageList(this.components);
            this.comboBoxSearchValue = new ComboBox();
            base.SuspendLayout();
            this.buttonSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSearch.Enabled = false;
            this.buttonSearch.Image = Properties.Resources.Search__binoculars_;
            this.buttonSearch.Location = new Point(601, -1);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(26, 22);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.labelSearch.AutoSize = true;
            this.labelSearch.Location = new Point(-3, 3);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new Size(70, 13);
            this.labelSearch.TabIndex = 5;
            this.labelSearch.Text = "Search value";
            this.listViewSearchResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewSearchResults.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName, this.columnHeaderPreview });
            this.listViewSearchResults.FullRowSelect = true;
            this.listViewSearchResults.HideSelection = false;
            this.listViewSearchResults.Location = new Point(0, 27);
            this.listViewSearchResults.MultiSelect = false;
            this.listViewSearchResults.Name = "listViewSearchResults";
            this.listViewSearchResults.Size = new Size(627, 245);
            this.listViewSearchResults.SmallImageList = this.imageList;
            this.listViewSearchResults.TabIndex = 2;
            this.listViewSearchResults.UseCompatibleStateImageBehavior = false;
            this.listViewSearchResults.View = View.Details;
            this.listViewSearchResults.SelectedIndexChanged += new EventHandler(this.listViewSearchResults_SelectedIndexChanged);
            this.columnHeaderName.Text = "Name";
            this.columnHeaderPreview.Text = "Preview";
            this.imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = Color.Transparent;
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
            this.comboBoxSearchValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxSearchValue.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxSearchValue.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSearchValue.FormattingEnabled = true;
            this.comboBoxSearchValue.Location = new Point(73, 0);
            this.comboBoxSearchValue.Name = "comboBoxSearchValue";
            this.comboBoxSearchValue.Size = new Size(522, 21);
            this.comboBoxSearchValue.TabIndex = 0;
            this.comboBoxSearchValue.KeyPress += new KeyPressEventHandler(this.comboBoxSearchValue_KeyPress);
            this.comboBoxSearchValue.KeyUp += new KeyEventHandler(this.comboBoxSearchValue_KeyUp);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.comboBoxSearchValue);
            base.Controls.Add(this.listViewSearchResults);
            base.Controls.Add(this.buttonSearch);
            base.Controls.Add(this.labelSearch);
            base.Name = "GSFileSearcherControl";
            base.Size = new Size(627, 272);
            base.ResumeLayout(false);
            base.PerformLayout();
            Localization.ControlLocalizer.load_resources(this);
        }

        /// <summary>
        /// Dispatches on the Tag of the first selected row. A GSFolder raises
        /// SearchFolderElementSelected, and anything else is passed on as a content file. When the
        /// selection is cleared, Count is 0 and nothing is raised.
        /// </summary>
        private void listViewSearchResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (this.listViewSearchResults.SelectedItems.Count > 0)
                {
                    GSFolder folder = this.listViewSearchResults.SelectedItems[0].Tag as GSFolder;
                    GSContentFile contentFile = this.listViewSearchResults.SelectedItems[0].Tag as GSContentFile;
                    // Rows are added only by the two Add methods, so a Tag that is not a folder is
                    // the GSContentFile set there.
                    if (folder == null)
                    {
                        // The null check skips raising the event when no handler is subscribed.
                        if (this.SearchContentFileSelected != null)
                        {
                            this.SearchContentFileSelected(this, new GSSelectedContentFileChangedEventArgs(contentFile));
                        }
                    }
                    else if (this.SearchFolderElementSelected != null)
                    {
                        this.SearchFolderElementSelected(this, new GSSelectedFolderChangedEventArgs(folder));
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Subscribed to the project's SearchContentFileFound in OpenedFileProject; each time the
        /// project raises it, one row is added.
        /// </summary>
        private void openedFile_SearchContentFileFound(object sender, GSSearchContentFileFoundEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.AddSearchContentFileResult(e.ContentFile, e.Preview);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Subscribed to SearchFolderElementFound in OpenedFileProject; each raise adds one folder
        /// row.
        /// </summary>
        private void openedFile_SearchFolderElementFound(object sender, GSSearchFolderElementFoundEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.AddSearchFolderResult(e.Folder);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Validates before touching the list. An empty value, or a missing or empty project, only
        /// shows a message and leaves the previous results in place. Otherwise the old rows are
        /// cleared, the value joins the history, and the project's Search raises the found-events
        /// that fill the list.
        /// </summary>
        private void Search(string searchValue)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                MessageBox.Show("请在框中输入要搜索的值。", "没有指定搜索值", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if ((this.fileProject == null) || (this.fileProject.FileList.Count == 0))
            {
                MessageBox.Show("没有打开要搜索的文件。", "没有打开文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                this.listViewSearchResults.Items.Clear();
                // The Contains check keeps the history free of duplicates, so searching "abc"
                // twice leaves one entry.
                if (!this.comboBoxSearchValue.Items.Contains(searchValue))
                {
                    this.comboBoxSearchValue.Items.Add(searchValue);
                }
                this.fileProject.Search(searchValue);
            }
        }

        /// <summary>
        /// Writes the history in combo-box order as keys numbered from 1, the same keys the
        /// Settings setter reads back.
        /// </summary>
        public void SaveSettings()
        {
            // At most 20 entries are kept. With 25 items the count is "20" and SearchEntry_1 to
            // SearchEntry_20 are written.
            this.settings.SetValue("SearchEntryCount", Math.Min(this.comboBoxSearchValue.Items.Count, 20).ToString());
            int number = 1;
            foreach (string searchEntry in this.comboBoxSearchValue.Items)
            {
                this.settings.SetValue("SearchEntry_" + number.ToString(), searchEntry);
                number++;
                // The number is checked after it is incremented, so the loop stops right after
                // entry 20 is written.
                if (number > 20)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// A width of -2 makes each ListView column fit the wider of its header text and its
        /// contents.
        /// </summary>
        private void SizeColumnHeaders()
        {
            foreach (ColumnHeader header in this.listViewSearchResults.Columns)
            {
                header.Width = -2;
            }
        }

        /// <summary>
        /// The setter swaps subscriptions: it detaches from the old project so that project stops
        /// adding rows here, then attaches to the new one.
        /// </summary>
        public GSFileProject OpenedFileProject
        {
            get
            {
                return this.fileProject;
            }
            set
            {
                if (this.fileProject != null)
                {
                    this.fileProject.SearchContentFileFound -= new EventHandler<GSSearchContentFileFoundEventArgs>(this.openedFile_SearchContentFileFound);
                    this.fileProject.SearchFolderElementFound -= new EventHandler<GSSearchFolderElementFoundEventArgs>(this.openedFile_SearchFolderElementFound);
                }
                this.fileProject = value;
                // Assigning null disables both the button and the combo box, so no search can
                // start without a project.
                if (this.fileProject == null)
                {
                    this.buttonSearch.Enabled = false;
                    this.comboBoxSearchValue.Enabled = false;
                }
                else
                {
                    this.fileProject.SearchContentFileFound += new EventHandler<GSSearchContentFileFoundEventArgs>(this.openedFile_SearchContentFileFound);
                    this.fileProject.SearchFolderElementFound += new EventHandler<GSSearchFolderElementFoundEventArgs>(this.openedFile_SearchFolderElementFound);
                    this.buttonSearch.Enabled = true;
                    this.comboBoxSearchValue.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Loads saved history by reading SearchEntryCount, then SearchEntry_1 through
        /// SearchEntry_N, skipping missing keys and duplicates. Each loaded entry key is removed
        /// from SettingsData, so the entries exist only in the combo box until SaveSettings writes
        /// them again. The count key is left in place. The value must not be null.
        /// </summary>
        public Settings Settings
        {
            set
            {
                this.settings = value;
                if (this.settings.SettingsData.ContainsKey("SearchEntryCount"))
                {
                    // A non-numeric count throws. A count of 0 or less loads nothing.
                    int entryCount = Convert.ToInt32(this.settings.SettingsData["SearchEntryCount"]);
                    for (int i = 1; i <= entryCount; i++)
                    {
                        string key = "SearchEntry_" + i.ToString();
                        if (this.settings.SettingsData.ContainsKey(key))
                        {
                            string item = this.settings.SettingsData[key];
                            if (!this.comboBoxSearchValue.Items.Contains(item))
                            {
                                this.comboBoxSearchValue.Items.Add(item);
                            }
                            this.settings.SettingsData.Remove(key);
                        }
                    }
                }
            }
        }
    }
}
