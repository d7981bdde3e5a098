/*
 * A dialog that lets the user pick two files and lists the lines FileComparer reports for them.
 * Compare checks that both paths exist, runs FileComparer.Compare, then rebuilds the list view
 * from FileCompareLines, colouring each row by its LineFound and SameLineNumber flags.
 * buttonCompare_Click wraps it in a wait cursor and shows any exception in a message box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GSFileLibrary.FileClasses;

namespace GSFileViewer
{
    /// <summary>
    /// Compares two text files line by line: equal lines stay plain, moved lines are yellow and
    /// lines missing from the other file are red.
    /// </summary>
    public class FileContentComparerForm : Form
    {
        private TextBox textBoxFirstFile;
        private TextBox textBoxSecondFile;
        private Button buttonSelectFirstFile;
        private Button buttonSelectSecondFile;
        private Button buttonCompare;
        private ListView listViewLines;

        public FileContentComparerForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBoxFirstFile = new TextBox();
            this.textBoxSecondFile = new TextBox();
            this.buttonSelectFirstFile = new Button();
            this.buttonSelectSecondFile = new Button();
            this.buttonCompare = new Button();
            this.listViewLines = new ListView();
            this.SuspendLayout();
            this.textBoxFirstFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxFirstFile.Location = new Point(12, 12);
            this.textBoxFirstFile.Name = "textBoxFirstFile";
            this.textBoxFirstFile.Size = new Size(527, 20);
            this.buttonSelectFirstFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSelectFirstFile.Location = new Point(545, 12);
            this.buttonSelectFirstFile.Name = "buttonSelectFirstFile";
            this.buttonSelectFirstFile.Size = new Size(27, 20);
            this.buttonSelectFirstFile.Text = "...";
            this.buttonSelectFirstFile.Click += new EventHandler(this.buttonSelectFirstFile_Click);
            this.textBoxSecondFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSecondFile.Location = new Point(12, 38);
            this.textBoxSecondFile.Name = "textBoxSecondFile";
            this.textBoxSecondFile.Size = new Size(527, 20);
            this.buttonSelectSecondFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSelectSecondFile.Location = new Point(545, 38);
            this.buttonSelectSecondFile.Name = "buttonSelectSecondFile";
            this.buttonSelectSecondFile.Size = new Size(27, 20);
            this.buttonSelectSecondFile.Text = "...";
            this.buttonSelectSecondFile.Click += new EventHandler(this.buttonSelectSecondFile_Click);
            this.buttonCompare.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCompare.Location = new Point(497, 64);
            this.buttonCompare.Name = "buttonCompare";
            this.buttonCompare.Size = new Size(75, 23);
            this.buttonCompare.Text = "Compare";
            this.buttonCompare.Click += new EventHandler(this.buttonCompare_Click);
            this.listViewLines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewLines.Columns.Add("Line", 50);
            this.listViewLines.Columns.Add("Content", 400);
            this.listViewLines.Columns.Add("Matching line", 90);
            this.listViewLines.FullRowSelect = true;
            this.listViewLines.Location = new Point(12, 93);
            this.listViewLines.Name = "listViewLines";
            this.listViewLines.Size = new Size(560, 357);
            this.listViewLines.View = View.Details;
            this.ClientSize = new Size(584, 462);
            this.Controls.Add(this.textBoxFirstFile);
            this.Controls.Add(this.buttonSelectFirstFile);
            this.Controls.Add(this.textBoxSecondFile);
            this.Controls.Add(this.buttonSelectSecondFile);
            this.Controls.Add(this.buttonCompare);
            this.Controls.Add(this.listViewLines);
            this.Name = "FileContentComparerForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File content comparer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SelectFile(TextBox textBox)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.CheckFileExists = true;
                // CheckFileExists makes the dialog itself reject a typed name that does not exist;
                // the filter lists every file.
                openFileDialog.Filter = "所有文件|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    textBox.Text = openFileDialog.FileName;
            }
        }

        private void buttonSelectFirstFile_Click(object sender, EventArgs e)
        {
            SelectFile(this.textBoxFirstFile);
        }

        private void buttonSelectSecondFile_Click(object sender, EventArgs e)
        {
            SelectFile(this.textBoxSecondFile);
        }

        private void buttonCompare_Click(object sender, EventArgs e)
        {
            // The cursor is reset after the catch rather than in a finally; because the catch
            // takes every Exception, the reset runs whether Compare returns or throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Compare();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "发生意外错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        private void Compare()
        {
            // Checked again because the text boxes can be edited by hand after a file is picked.
            if (!File.Exists(this.textBoxFirstFile.Text) || !File.Exists(this.textBoxSecondFile.Text))
            {
                MessageBox.Show("请选择两个存在的文件。", "文件不存在", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FileComparer fileComparer = new FileComparer();
            fileComparer.Compare(this.textBoxFirstFile.Text, this.textBoxSecondFile.Text);

            // BeginUpdate and EndUpdate hold off repainting while rows are rebuilt; Clear removes
            // the previous comparison's rows.
            this.listViewLines.BeginUpdate();
            this.listViewLines.Items.Clear();
            foreach (FileCompareLine compareLine in fileComparer.FileCompareLines)
            {
                ListViewItem item = new ListViewItem(compareLine.LineNumber.ToString());
                item.SubItems.Add(compareLine.LineContent);
                item.SubItems.Add(compareLine.MatchingLineNumber.ToString());
                // A missing line turns red whatever its line number; a line found at another
                // number is yellow; a line found at the same number keeps the default colour.
                if (!compareLine.LineFound)
                    item.BackColor = Color.LightCoral;
                else if (!compareLine.SameLineNumber)
                    item.BackColor = Color.LightYellow;
                this.listViewLines.Items.Add(item);
            }
            this.listViewLines.EndUpdate();
        }
    }
}
