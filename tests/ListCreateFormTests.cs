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

                Stopwatch watch = Stopwatch.StartNew();
                while (Business.FoundFileNames.Count == 0 && watch.ElapsedMilliseconds < 10000)
                {
                    Thread.Sleep(50);
                }
            }

            Assert.Equal(new[] { Path.DirectorySeparatorChar + "typed.txt" }, Business.FoundFileNames);
        }
    }
}
