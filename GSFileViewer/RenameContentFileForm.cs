/*
 * Dialog that changes a content file's combined path-and-name and its file type. The constructor
 * fills both name boxes with the current path joined to the name, loads the type list from a new
 * GSConfiguration, and then preselects the file's current type. Nothing is applied until the form
 * closes with OK. Then an empty new name cancels the close; otherwise the type and then the name
 * are written to the GSContentFile, each only if it differs.
 */
namespace GSFileViewer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using GSFileLibrary;

    public class RenameContentFileForm : Form
    {
        private IContainer components = null;

        public RenameContentFileForm(GSContentFile gsContentFile)
        {
            this.InitializeComponent();
            this.gsContentFile = gsContentFile;
            this.textBoxOrigName.Text = Path.Combine(gsContentFile.FilePath, gsContentFile.FileName);
            this.textBoxNewName.Text = Path.Combine(gsContentFile.FilePath, gsContentFile.FileName);
            this.gsConfiguration = new GSConfiguration();
            this.LoadData();
            this.comboBoxFileType.SelectedItem = gsContentFile.FileType;
            // Text is also set so the box shows the current type even when that type is not in the
            // configured list.
            this.comboBoxFileType.Text = gsContentFile.FileType;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RenameContentFileForm));
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.labelOrigName = new Label();
            this.textBoxOrigName = new TextBox();
            this.textBoxNewName = new TextBox();
            this.labelNewName = new Label();
            this.comboBoxFileType = new ComboBox();
            this.labelFileType = new Label();
            base.SuspendLayout();
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(262, 95);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(343, 95);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.labelOrigName.AutoSize = true;
            this.labelOrigName.Location = new Point(12, 15);
            this.labelOrigName.Name = "labelOrigName";
            this.labelOrigName.Size = new Size(71, 13);
            this.labelOrigName.TabIndex = 2;
            this.labelOrigName.Text = "Original name";
            this.textBoxOrigName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxOrigName.Location = new Point(90, 12);
            this.textBoxOrigName.Name = "textBoxOrigName";
            this.textBoxOrigName.ReadOnly = true;
            this.textBoxOrigName.Size = new Size(328, 20);
            this.textBoxOrigName.TabIndex = 3;
            this.textBoxOrigName.TabStop = false;
            this.textBoxNewName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxNewName.Location = new Point(90, 38);
            this.textBoxNewName.Name = "textBoxNewName";
            this.textBoxNewName.Size = new Size(328, 20);
            this.textBoxNewName.TabIndex = 4;
            this.labelNewName.AutoSize = true;
            this.labelNewName.Location = new Point(12, 41);
            this.labelNewName.Name = "labelNewName";
            this.labelNewName.Size = new Size(58, 13);
            this.labelNewName.TabIndex = 0;
            this.labelNewName.Text = "New name";
            this.comboBoxFileType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxFileType.FormattingEnabled = true;
            this.comboBoxFileType.Location = new Point(90, 64);
            this.comboBoxFileType.Name = "comboBoxFileType";
            this.comboBoxFileType.Size = new Size(328, 21);
            this.comboBoxFileType.TabIndex = 7;
            this.labelFileType.AutoSize = true;
            this.labelFileType.Location = new Point(12, 67);
            this.labelFileType.Name = "labelFileType";
            this.labelFileType.Size = new Size(46, 13);
            this.labelFileType.TabIndex = 8;
            this.labelFileType.Text = "File type";
            base.AcceptButton = this.buttonOk;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(430, 130);
            base.Controls.Add(this.comboBoxFileType);
            base.Controls.Add(this.labelFileType);
            base.Controls.Add(this.labelNewName);
            base.Controls.Add(this.textBoxNewName);
            base.Controls.Add(this.textBoxOrigName);
            base.Controls.Add(this.labelOrigName);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOk);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RenameContentFileForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rename content file...";
            base.FormClosing += new FormClosingEventHandler(this.RenameContentFileForm_FormClosing);
            base.ResumeLayout(false);
            base.PerformLayout();
            Localization.ControlLocalizer.load_resources(this);
        }

        private void LoadData()
        {
            foreach (string fileType in this.gsConfiguration.ContentFileTypeList)
            {
                this.comboBoxFileType.Items.Add(fileType);
            }
            // Needs at least one configured type; with an empty list, setting index 0 throws.
            this.comboBoxFileType.SelectedIndex = 0;
        }

        private void RenameContentFileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (base.DialogResult == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(this.textBoxNewName.Text))
                {
                    MessageBox.Show("没有指定新的内容项目名称。", "没有指定名称", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                }
                else
                {
                    if (this.gsContentFile.FileType != this.comboBoxFileType.Text)
                    {
                        this.gsContentFile.FileType = this.comboBoxFileType.Text;
                    }
                    // The new name is compared with the original box text, so an unchanged name
                    // skips Rename. The type has already been written by this point.
                    if (this.textBoxNewName.Text != this.textBoxOrigName.Text)
                    {
                        this.gsContentFile.Rename(this.textBoxNewName.Text);
                    }
                }
            }
        }

        private Button buttonCancel;
        private Button buttonOk;
        private ComboBox comboBoxFileType;
        private GSConfiguration gsConfiguration;
        private GSContentFile gsContentFile;
        private Label labelFileType;
        private Label labelNewName;
        private Label labelOrigName;
        private TextBox textBoxNewName;
        private TextBox textBoxOrigName;
    }
}
