/*
 * A dialog that passes the archive to a ContentFileInformationViewer right after
 * InitializeComponent creates it; OK is both the accept and the cancel button.
 */
using System.Windows.Forms;
using GSFileLibrary;

namespace GSFileViewer
{
    /// <summary>
    /// Shows an archive's chunk headers, sizes and footnote.
    /// </summary>
    public class ViewFileInformationForm : Form
    {
        private ContentFileInformationViewer contentFileInformationViewer;
        private Button buttonOk;

        public ViewFileInformationForm(GSFile file)
        {
            InitializeComponent();
            this.contentFileInformationViewer.ViewFileInformation(file);
        }

        private void InitializeComponent()
        {
            this.contentFileInformationViewer = new ContentFileInformationViewer();
            this.buttonOk = new Button();
            this.SuspendLayout();
            this.contentFileInformationViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.contentFileInformationViewer.Location = new System.Drawing.Point(12, 12);
            this.contentFileInformationViewer.Name = "contentFileInformationViewer";
            this.contentFileInformationViewer.Size = new System.Drawing.Size(460, 318);
            this.contentFileInformationViewer.TabIndex = 0;
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(397, 336);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(484, 371);
            this.Controls.Add(this.contentFileInformationViewer);
            this.Controls.Add(this.buttonOk);
            this.Name = "ViewFileInformationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File headers";
            this.ResumeLayout(false);
        }
    }
}
