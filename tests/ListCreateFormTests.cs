/*
 * Drives ListCreateForm on the test thread: types a folder into folderListTxt, presses
 * BtnCreateList and pumps messages until the waiting label hides, recording which extra windows
 * appear meanwhile. One test checks that a successful scan leads to the save dialog and fills
 * FoundFileNames with the typed folder's files; the other checks that a scan of a vanished folder
 * shows only a message box.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WelvaNo.Tools.InstalledFilesChecker.Core;
using WelvaNo.Tools.InstalledFilesChecker.UI;
using Xunit;

namespace WelvaNo.Tools.InstalledFilesChecker.Tests
{
    public class ListCreateFormTests
    {
        // Lets the scan finish, closing each message box or dialog that the form opens then, and
        // returns the kinds of those windows.
        private static List<string> FinishScan(ListCreateForm form)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks on this thread, including inside the modal loop of a
            // dialog the form opens, so it can close that dialog.
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer())
            {
                closer.Interval = 100;
                closer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open != form)
                        {
                            shown.Add(open.GetType().Name);
                            open.Close();
                            // Only one window is closed per tick, and the break leaves the
                            // enumeration at once, since closing a form removes it from OpenForms.
                            break;
                        }
                    }
                };
                closer.Start();

                Stopwatch watch = Stopwatch.StartNew();
                // Gives up after ten seconds so a scan that never ends cannot hang the test run.
                while (form.Controls["LblWating"].Visible && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            return shown;
        }

        [Fact]
        public void CreateScansTheTypedFolder()
        {
            string root = CoreTests.NewFolder();
            File.WriteAllText(Path.Combine(root, "typed.txt"), "x");

            // A folder browsed before must not be the one scanned.
            Business.RootPath = CoreTests.NewFolder();

            using (ListCreateForm form = new ListCreateForm())
            {
                form.Show();
                Button create = (Button)form.Controls["BtnCreateList"];
                Assert.False(create.Enabled);

                form.Controls["folderListTxt"].Text = root;
                Assert.True(create.Enabled);
                create.PerformClick();
                // A second press while the scan runs is ignored.
                create.PerformClick();

                // The save dialog follows the scan.
                Assert.Equal(new[] { "DialogForm" }, FinishScan(form));
            }

            Assert.Equal(new[] { Path.DirectorySeparatorChar + "typed.txt" }, Business.FoundFileNames);
        }

        [Fact]
        public void FailedScanShowsTheErrorAndAsksToSaveNothing()
        {
            string root = CoreTests.NewFolder();

            using (ListCreateForm form = new ListCreateForm())
            {
                form.Show();
                form.Controls["folderListTxt"].Text = root;
                // Deleting the folder after typing it makes the scan fail; only a message box
                // appears, and no save dialog.
                Directory.Delete(root);
                ((Button)form.Controls["BtnCreateList"]).PerformClick();

                Assert.Equal(new[] { "MessageBoxForm" }, FinishScan(form));
            }
        }
    }
}
