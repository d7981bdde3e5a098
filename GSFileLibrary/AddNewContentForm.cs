/*
 * A modal dialog that collects a chunk type, file type, local file and archive path, then adds
 * that file to the GSFile passed to its constructor. Load fills both combo boxes from a new
 * GSConfiguration, and the "..." button fills the local file and archive name. When the user
 * confirms, FormClosing checks every field and calls GSFile.AddContentFile only if all of them
 * pass. If any check fails or the add throws, the close is cancelled, so the dialog stays open for
 * correction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GSFileLibrary
{
	public class AddNewContentForm : Form
	{
		/// <summary>
		/// Releases the designer component container along with the form; the controls themselves
		/// are disposed through the base Form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this sets DialogResult on both buttons, so clicking either closes the
		/// dialog and raises FormClosing, where only the OK result is validated. AcceptButton and
		/// CancelButton map Enter and Esc to the same buttons. The final ResourceLoader call runs
		/// after layout and reapplies resource values over the designer defaults.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSFileLibrary.AddNewContentForm));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelChunkType = new System.Windows.Forms.Label();
            this.labelFileType = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxChunkType = new System.Windows.Forms.ComboBox();
            this.textBoxFileNameAndPath = new System.Windows.Forms.TextBox();
            this.textBoxLocalFile = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.comboBoxFileType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(379, 121);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(298, 121);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // labelChunkType
            // 
            this.labelChunkType.AutoSize = true;
            this.labelChunkType.Location = new System.Drawing.Point(12, 15);
            this.labelChunkType.Name = "labelChunkType";
            this.labelChunkType.Size = new System.Drawing.Size(61, 13);
            this.labelChunkType.TabIndex = 5;
            this.labelChunkType.Text = "Chunk type";
            // 
            // labelFileType
            // 
            this.labelFileType.AutoSize = true;
            this.labelFileType.Location = new System.Drawing.Point(12, 42);
            this.labelFileType.Name = "labelFileType";
            this.labelFileType.Size = new System.Drawing.Size(46, 13);
            this.labelFileType.TabIndex = 6;
            this.labelFileType.Text = "File type";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "File name and path";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Local file";
            // 
            // comboBoxChunkType
            // 
            this.comboBoxChunkType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChunkType.FormattingEnabled = true;
            this.comboBoxChunkType.Location = new System.Drawing.Point(115, 12);
            this.comboBoxChunkType.Name = "comboBoxChunkType";
            this.comboBoxChunkType.Size = new System.Drawing.Size(339, 21);
            this.comboBoxChunkType.TabIndex = 0;
            // 
            // textBoxFileNameAndPath
            // 
            this.textBoxFileNameAndPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFileNameAndPath.Location = new System.Drawing.Point(115, 92);
            this.textBoxFileNameAndPath.Name = "textBoxFileNameAndPath";
            this.textBoxFileNameAndPath.Size = new System.Drawing.Size(339, 20);
            this.textBoxFileNameAndPath.TabIndex = 4;
            // 
            // textBoxLocalFile
            // 
            this.textBoxLocalFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLocalFile.Location = new System.Drawing.Point(115, 66);
            this.textBoxLocalFile.Name = "textBoxLocalFile";
            this.textBoxLocalFile.Size = new System.Drawing.Size(306, 20);
            this.textBoxLocalFile.TabIndex = 2;
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectFile.Location = new System.Drawing.Point(427, 66);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(27, 20);
            this.buttonSelectFile.TabIndex = 3;
            this.buttonSelectFile.Text = "...";
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // comboBoxFileType
            // 
            this.comboBoxFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFileType.FormattingEnabled = true;
            this.comboBoxFileType.Location = new System.Drawing.Point(115, 39);
            this.comboBoxFileType.Name = "comboBoxFileType";
            this.comboBoxFileType.Size = new System.Drawing.Size(339, 21);
            this.comboBoxFileType.TabIndex = 1;
            // 
            // AddNewContentForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(466, 156);
            this.Controls.Add(this.comboBoxFileType);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.textBoxLocalFile);
            this.Controls.Add(this.textBoxFileNameAndPath);
            this.Controls.Add(this.comboBoxChunkType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelFileType);
            this.Controls.Add(this.labelChunkType);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewContentForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add new content...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddNewContentForm_FormClosing);
            this.Load += new System.EventHandler(this.AddNewContentForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
            ldr.ResourceLoader.load_resources(this);
        }
        
        private System.ComponentModel.IContainer components = null;
        private Button buttonCancel;

        private Button buttonOk;

        private Label labelChunkType;

        private Label labelFileType;

        private ComboBox comboBoxChunkType;

        private TextBox textBoxFileNameAndPath;

        private ComboBox comboBoxFileType;

        private TextBox textBoxLocalFile;

        private Label label1;

        private Label label2;

        private Button buttonSelectFile;

        /// <summary>
        /// Supplies the "LastImportedFile" entry that seeds the file picker, and stores each file
        /// the user picks.
        /// </summary>
        private Settings settings;

        /// <summary>
        /// The archive that receives the new content when the dialog is accepted.
        /// </summary>
        private GSFile gsFile;

        /// <summary>
        /// Source of the values offered in the chunk type and file type combo boxes.
        /// </summary>
        private GSConfiguration gsConfiguration;

        public AddNewContentForm(Settings settings, GSFile gsFile)
        {
            InitializeComponent();
            this.settings = settings;
            this.gsFile = gsFile;
            gsConfiguration = new GSConfiguration();
        }

        /// <summary>
        /// Runs on Load. Both lists must be non-empty, because setting SelectedIndex to 0 on an
        /// empty ComboBox throws ArgumentOutOfRangeException. Chunk types are added as long values,
        /// and the combo text shows their decimal form.
        /// </summary>
        private void LoadData()
        {
            foreach (long num in gsConfiguration.ContentChunkTypeList)
            {
                comboBoxChunkType.Items.Add(num);
            }
            comboBoxChunkType.SelectedIndex = 0;
            foreach (string item in gsConfiguration.ContentFileTypeList)
            {
                comboBoxFileType.Items.Add(item);
            }
            comboBoxFileType.SelectedIndex = 0;

        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // With no local file typed yet, the dialog starts at the last imported file, if
                // one was saved. Otherwise it starts at the typed path.
                if (string.IsNullOrEmpty(textBoxLocalFile.Text))
                {
                    if (settings.SettingsData.ContainsKey("LastImportedFile"))
                    {
                        openFileDialog.FileName = settings.SettingsData["LastImportedFile"];
                        openFileDialog.InitialDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                    }
                }
                else
                {
                    openFileDialog.FileName = textBoxLocalFile.Text;
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(textBoxLocalFile.Text);
                }
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;
                openFileDialog.Filter = "所有文件|*.*";
                openFileDialog.FilterIndex = 0;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxLocalFile.Text = openFileDialog.FileName;
                    settings.SetValue("LastImportedFile", openFileDialog.FileName);
                    // Defaults the archive entry to the bare file name with no folder, which
                    // places it at the archive root unless the user edits it.
                    textBoxFileNameAndPath.Text = Path.GetFileName(openFileDialog.FileName);
                }
                openFileDialog.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure while showing the dialog or saving the setting is reported here, and
                // the cursor is still restored afterwards.
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

        private void AddNewContentForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Closing by Cancel, Esc or the window button skips all checks.
                if (DialogResult == DialogResult.OK)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // Every check below runs even after one fails, so a single message box lists
                    // all the problems; each failing check sets e.Cancel to keep the form open.
                    if (comboBoxChunkType.SelectedIndex <= 0 && string.IsNullOrEmpty(comboBoxChunkType.Text))
                    {
                        stringBuilder.AppendLine("请选择一个内容模块类型或设置一个值");
                        e.Cancel = true;
                    }
                    else
                    {
                        try
                        {
                            // The typed chunk type must parse as an Int32. For example, "16777216"
                            // passes and "abc" fails; the value parsed later is passed as a long.
                            Convert.ToInt32(comboBoxChunkType.Text);
                        }
                        catch (Exception)
                        {
                            stringBuilder.AppendLine("所给模块类型不是长整型值");
                            e.Cancel = true;
                        }
                    }
                    if (comboBoxFileType.SelectedIndex <= 0 && string.IsNullOrEmpty(comboBoxFileType.Text))
                    {
                        stringBuilder.AppendLine("请选择一个内容模块类型或设置一个值");
                        e.Cancel = true;
                    }
                    if (string.IsNullOrEmpty(textBoxLocalFile.Text))
                    {
                        stringBuilder.AppendLine("请选择一个本地文件");
                        e.Cancel = true;
                    }
                    else if (!File.Exists(textBoxLocalFile.Text))
                    {
                        stringBuilder.AppendLine("本地文件不存在");
                        e.Cancel = true;
                    }
                    if (string.IsNullOrEmpty(textBoxFileNameAndPath.Text))
                    {
                        stringBuilder.AppendLine("请选择一个资源文件名和路径");
                        e.Cancel = true;
                    }
                    if (!e.Cancel)
                    {
                        // Reached only when every check passed; if this call throws, the catch
                        // below cancels the close.
                        gsFile.AddContentFile(Convert.ToInt32(comboBoxChunkType.Text), comboBoxFileType.Text, textBoxFileNameAndPath.Text, textBoxLocalFile.Text);
                    }
                    else
                    {
                        MessageBox.Show(stringBuilder.ToString(), "不是所有数据都被设置或有效的", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
            Cursor.Current = Cursors.Default;
        }
        private void AddNewContentForm_Load(object sender, EventArgs e)
        {
            LoadData();
        }
    }
}
