/*
 * Tests for the Core library drive Business through its static inputs (RootPath, ListFileName,
 * Gear) and then read its result collections, report text and files. Check reproduces the call
 * order the example program uses, on a fresh list file, against folders built by
 * NewInstalledFolder whose file ages straddle the gear values used. Further tests cover
 * FileSystem.SafeDeleteFile and BrowserHelper's reading of the http open command from a private
 * registry.
 */
using System;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using WelvaNo.Tools.InstalledFilesChecker.Core;
using Xunit;

// Business keeps its state in static fields, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelvaNo.Tools.InstalledFilesChecker.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Expected paths are built with the platform separator, so the assertions hold on Windows
        /// and on Unix.
        /// </summary>
        private static readonly string SEP = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// Each call returns the full path of a new, empty folder under the temp directory, named
        /// by a fresh GUID; the other test classes use it too.
        /// </summary>
        internal static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        // Root holds a.txt (new), sub/b.txt (two hours old) and sub/c.txt (half an hour old).
        private static string NewInstalledFolder()
        {
            string root = NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(root, "sub", "c.txt"), "c");
            File.SetLastWriteTime(Path.Combine(root, "sub", "b.txt"), DateTime.Now.AddHours(-2));
            File.SetLastWriteTime(Path.Combine(root, "sub", "c.txt"), DateTime.Now.AddMinutes(-30));
            return root;
        }

        /// <summary>
        /// Sets all three static inputs, writes the entries one per line as the list file, and runs
        /// CombinePath, AnalyzeExistFiles and AnalyzeOldFile in that required order, with the same
        /// 0–50 and 50–100 progress ranges as the example program.
        /// </summary>
        private static void Check(string root, int gear, params string[] entries)
        {
            Business.RootPath = root;
            Business.ListFileName = Path.Combine(NewFolder(), "list.txt");
            Business.Gear = gear;
            File.WriteAllLines(Business.ListFileName, entries);

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;

            Business.CombinePath();
            Business.AnalyzeExistFiles(worker, 0, 50);
            Business.AnalyzeOldFile(worker, 50, 100);
        }

        [Fact]
        public void ListHoldsEveryFileRelativeToTheRoot()
        {
            string root = NewInstalledFolder();
            string list = Path.Combine(NewFolder(), "list.txt");

            Business.RootPath = root;
            // FoundFileNames is static, so it is emptied first to keep files from earlier scans
            // out of the list.
            Business.FoundFileNames.Clear();
            Business.GetFile(root);
            Business.OutputListFile(list);

            string[] expected = { SEP + "a.txt", SEP + "sub" + SEP + "b.txt", SEP + "sub" + SEP + "c.txt" };
            string[] lines = File.ReadAllLines(list);
            // Sorted because only the set of lines is checked, not the order the scan found them
            // in.
            Array.Sort(lines, StringComparer.Ordinal);
            Assert.Equal(expected, lines);
        }

        [Fact]
        public void CheckSortsEntriesIntoExistingMissingAndOld()
        {
            string root = NewInstalledFolder();

            // Entries with and without a leading separator resolve alike.
            Check(root, 60, "a.txt", SEP + "sub" + SEP + "b.txt", "sub" + SEP + "c.txt", "missing.dll");

            // With gear 60, b.txt at two hours is old while c.txt at thirty minutes is not; the
            // matched total of four is the three existing entries plus the one missing.
            Assert.Equal(3, Business.ExistFileNames.Count);
            // A missing entry is reported as root, separator and entry joined as text.
            Assert.Equal(new[] { root + SEP + "missing.dll" }, Business.MissingFileNames);
            Assert.Equal(new[] { Path.Combine(root, "sub", "b.txt") }, Business.OldFileNames);
            string result = Business.GetGeneralResult();
            Assert.StartsWith("Failure!!!", result);
            Assert.Contains("Matched 4 Files.\tMissing 1 Files.\t1 Files are Old.", result);
            Assert.Contains("Old File Gear is 60 Minutes.", result);

            // With every entry present and none old it is a success.
            Check(root, 180, "a.txt", "sub" + SEP + "b.txt");
            Assert.StartsWith("Success!!!", Business.GetGeneralResult());
        }

        [Fact]
        public void TxtReportListsMissingAndOldFiles()
        {
            string root = NewInstalledFolder();
            Check(root, 60, "a.txt", "sub" + SEP + "b.txt", "missing.dll");
            string report = Path.Combine(NewFolder(), "CheckResult.txt");

            Business.ExportTxtResult(report);

            string text = File.ReadAllText(report);
            Assert.Contains("Check root path: " + root + SEP, text);
            Assert.Contains("Missing File:" + Environment.NewLine + root + SEP + "missing.dll", text);
            Assert.Contains("\t" + Path.Combine(root, "sub", "b.txt"), text);
        }

        [Fact]
        public void SafeDeleteFileDeletesReadOnlyAndSkipsMissing()
        {
            string file = Path.Combine(NewFolder(), "locked.txt");
            File.WriteAllText(file, "x");
            File.SetAttributes(file, FileAttributes.ReadOnly);

            FileSystem.SafeDeleteFile(file);
            Assert.False(File.Exists(file));

            FileSystem.SafeDeleteFile(file);
            // An empty path throws ArgumentNullException, while a path that no longer exists is
            // passed over without error.
            Assert.Throws<ArgumentNullException>(() => FileSystem.SafeDeleteFile(""));
        }

        [Fact]
        public void DefaultBrowserIsTheQuotedPathOfTheHttpOpenCommand()
        {
            // Mono reads MONO_REGISTRY_PATH when the process first uses the registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder());
            // The registry starts empty here, so with no http open command the path is the empty
            // string.
            Assert.Equal("", BrowserHelper.GetDefaultBrowserPath());

            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command"))
            {
                key.SetValue("", "\"/opt/web browser/browser\" \"%1\"");
            }
            // The quotes around the executable are removed and its space kept, and the trailing %1
            // argument is dropped.
            Assert.Equal("/opt/web browser/browser", BrowserHelper.GetDefaultBrowserPath());
        }
    }
}
