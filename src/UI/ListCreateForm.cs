/*
 * Dialog that scans a chosen folder on a background worker and saves its relative file paths as a
 * list file. The Create button sets Business.RootPath from the text box and starts the worker,
 * which fills Business.FoundFileNames. When the worker finishes, the form asks for a save
 * location, writes the list, records it in Business.ListFileName, and then opens a preview or
 * closes the dialog as the check boxes say.
 */
using System;
using System.Windows.Forms;
using WelvaNo.Tools.InstalledFilesChecker.Core;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

namespace WelvaNo.Tools.InstalledFilesChecker.UI
{
    public partial class ListCreateForm : Form
    {
        public ListCreateForm()
        {
            InitializeComponent();
            // The button is enabled only when the text passes FileSystem.CheckFolder; the
            // TextChanged handler keeps it in sync.
            BtnCreateList.Enabled = FileSystem.CheckFolder(folderListTxt.Text);

            CreateWorker.DoWork += new DoWorkEventHandler(CreateWorker_DoWork);
            CreateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CreateWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs after the scan, with e.Result set by DoWork to true on success or false when the
        /// scan threw.
        /// </summary>
        private void CreateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((bool) e.Result == false)
            {
                MessageBox.Show(this, "Unknown errors in create process!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                LblWating.Visible = false;
                return;
            }

            LblWating.Visible = false;

            // Dispaly Save Dialog
            DialogResult saveResult = SaveListFileDlg.ShowDialog();
            // A cancelled save leaves the scanned names in FoundFileNames but writes nothing.
            if (saveResult != DialogResult.OK)
            {
                return;
            }

            Business.OutputListFile(SaveListFileDlg.FileName);

            // Set only after the list has been written, so it always names a file that was saved.
            Business.ListFileName = SaveListFileDlg.FileName;

            // Open List
            if (CBOpen.Checked)
            {
                Process.Start(Business.NotePad, SaveListFileDlg.FileName);
            }

            if (CBClose.Checked)
            {
                Close();
            }
        }

        /// <summary>
        /// All exceptions are caught and turned into a false result, so the completed handler
        /// always gets a bool.
        /// </summary>
        void CreateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Business.GetFile(Business.RootPath);
                e.Result = true;
            }
            catch(Exception)
            {
                e.Result = false;
            }
        }

        public string ListFileFullName
        {
            get
            {
                return SaveListFileDlg.FileName;
            }
        }

        private BackgroundWorker CreateWorker= new BackgroundWorker();

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            Business.RootPath = folderListTxt.Text;

            // The folder dialog is shown only when the typed path is empty or does not exist.
            if (string.IsNullOrEmpty(Business.RootPath) || !Directory.Exists(Business.RootPath))
            {
                if (RootFolderDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                Business.RootPath = RootFolderDlg.SelectedPath;
                folderListTxt.Text = Business.RootPath;
            }
        }

        private void BtnCreateList_Click(object sender, EventArgs e)
        {
            // A second press while a scan is still running is ignored.
            if (CreateWorker.IsBusy)
            {
                return;
            }

            // GetFile only appends, so names from an earlier scan would otherwise remain.
            Business.FoundFileNames.Clear();

            // Scans the folder shown in the text box, whether it was typed or browsed.
            Business.RootPath = folderListTxt.Text;

            // Fills the form with the waiting label while the scan runs; it is hidden again in the
            // completed handler.
            LblWating.Dock = DockStyle.Fill;                      
            LblWating.Visible = true;
            CreateWorker.RunWorkerAsync();            
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void folderListTxt_TextChanged(object sender, EventArgs e)
        {
            BtnCreateList.Enabled = FileSystem.CheckFolder(folderListTxt.Text);
        }

        private void ListCreateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The worker is disposed and the field set to null when the form closes.
            if (CreateWorker != null)
            {
                CreateWorker.Dispose();
                CreateWorker = null;
            }
        }
    }
}
