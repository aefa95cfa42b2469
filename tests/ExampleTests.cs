/*
 * Runs the built Example.exe as a separate process with ROOT, LIST and a gear of 10 minutes, then
 * checks its exit code, its console summary and the two report files it writes to its working
 * directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace WelvaNo.Tools.InstalledFilesChecker.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ExampleChecksAFolderAndWritesBothReports()
        {
            string root = CoreTests.NewFolder();
            string old = Path.Combine(root, "old.dll");
            File.WriteAllText(Path.Combine(root, "new.dll"), "n");
            File.WriteAllText(old, "o");
            // Two hours is past the 10-minute gear, so old.dll is reported as old while the fresh
            // new.dll is not.
            File.SetLastWriteTime(old, DateTime.Now.AddHours(-2));
            string list = Path.Combine(root, "list.txt");
            File.WriteAllLines(list, new[] { "new.dll", "old.dll", "missing.dll" });
            string work = CoreTests.NewFolder();

            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe"));
            // Paths are quoted so folders with spaces stay single arguments.
            start.Arguments = "\"" + root + "\" \"" + list + "\" 10";
            // The reports are written under relative names, so a fresh working folder holds them.
            start.WorkingDirectory = work;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            string output;
            using (Process example = Process.Start(start))
            {
                // Output is read to the end before WaitForExit so a full pipe cannot block the
                // child.
                output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();
                Assert.Equal(0, example.ExitCode);
            }

            Assert.Contains("Missing 1 Files.\t1 Files are Old.", output);
            Assert.Contains("Default browser: ", output);
            string missing = Path.Combine(root, "missing.dll");
            Assert.Contains(missing, File.ReadAllText(Path.Combine(work, "CheckResult.txt")));
            string html = File.ReadAllText(Path.Combine(work, "CheckResult.html"));
            Assert.Contains("<li>" + missing + "</li>", html);
            Assert.Contains("<td>" + old + "</td>", html);
        }
    }
}
