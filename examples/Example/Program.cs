using System;
using System.ComponentModel;
using WelvaNo.Tools.InstalledFilesChecker.Core;
using WelvaNo.Tools.InstalledFilesChecker.UI;

namespace WelvaNo.Tools.InstalledFilesChecker.Example
{
    /// <summary>
    /// The calling program's part: Example.exe ROOT LIST [GEAR] checks ROOT against LIST; with no
    /// arguments it first shows ListCreateForm and checks the folder it scanned against the list it saved.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                using (ListCreateForm form = new ListCreateForm())
                {
                    form.ShowDialog();
                }

                // No list was saved, so there is nothing to check.
                if (Business.ListFileName == null)
                {
                    return 0;
                }
            }
            else
            {
                Business.RootPath = args[0];
                Business.ListFileName = args[1];
                Business.Gear = args.Length > 2 ? int.Parse(args[2]) : 0;
            }

            if (!FileSystem.CheckFile(Business.ListFileName))
            {
                Console.WriteLine("List file not found: " + Business.ListFileName);
                return 1;
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;

            // CombinePath must run first, and AnalyzeOldFile only after AnalyzeExistFiles.
            Business.CombinePath();
            Business.AnalyzeExistFiles(worker, 0, 50);
            Business.AnalyzeOldFile(worker, 50, 100);

            Console.WriteLine(Business.GetGeneralResult());

            Business.ExportTxtResult("CheckResult.txt");
            Business.ExportXMLResult("CheckResult.html");

            Console.WriteLine("Default browser: " + BrowserHelper.GetDefaultBrowserPath());
            return 0;
        }
    }
}
