/*
 * Keeps the shared state for two file-checking workflows: building a list file from a folder tree,
 * and checking a folder against such a list. Creating a list runs GetFile over RootPath to fill
 * FoundFileNames, then OutputListFile writes those paths one per line. Checking needs CombinePath
 * to load ListFileName into AllFileNames, then AnalyzeExistFiles and AnalyzeOldFile, which build
 * on each other's result collections. GetGeneralResult, ExportTxtResult and ExportXMLResult only
 * read what those steps left in the static fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.ComponentModel;
using System.Xml.XPath;

namespace WelvaNo.Tools.InstalledFilesChecker.Core
{
    public static class Business
    {
        #region Properties

        /// <summary>
        /// Executable started with the saved list file as its argument when the list is opened for
        /// preview.
        /// </summary>
        public readonly static string NotePad = "Notepad.exe";

        /// <summary>
        /// Base folder for every scan and check; GetFile strips its length from each path, and
        /// CombinePath adds a trailing separator so it can be joined with list entries.
        /// </summary>
        public static string RootPath;

        public static string ListFileName;

        /// <summary>
        /// Paths relative to RootPath, appended by GetFile and never cleared there, so callers
        /// clear it before each scan.
        /// </summary>
        public static ICollection<string> FoundFileNames = new List<string>();

        /// <summary>
        /// Raw lines of the list file, reloaded by CombinePath.
        /// </summary>
        public static ICollection<string> AllFileNames = new List<string>();

        /// <summary>
        /// Absolute paths of listed entries that File.Exists reported absent.
        /// </summary>
        public static ICollection<string> MissingFileNames = new List<string>();

        /// <summary>
        /// Absolute paths of listed entries that exist; AnalyzeOldFile reads only this collection.
        /// </summary>
        public static ICollection<string> ExistFileNames = new List<string>();

        /// <summary>
        /// Existing files whose write time is more than Gear minutes older than the newest existing
        /// file.
        /// </summary>
        public static ICollection<string> OldFileNames = new List<string>();

        /// <summary>
        /// Age threshold in minutes, compared strictly: a file exactly Gear minutes older than the
        /// newest is not old.
        /// </summary>
        public static int Gear;

        #endregion

        #region Private properties

        /// <summary>
        /// Latest write time among existing files; it stays DateTime.MinValue when ExistFileNames
        /// is empty.
        /// </summary>
        private static DateTime newestFileTime;

        private static readonly string PATH_SEPARATOR = Path.DirectorySeparatorChar.ToString();

        private static readonly string TAB = "\t";

        private static readonly string SEPARATE_LINE = "===================================================================";

        private static readonly string xslPath = Path.Combine(Application.StartupPath, @"XSLT\Report.xsl");

        #endregion

        #region Methods

        /// <summary>
        /// Walks the tree depth-first, recording each folder's files before recursing into its
        /// subfolders; exceptions from GetFiles or GetDirectories propagate to the caller.
        /// </summary>
        public static void GetFile(string parentPath)
        {
            DirectoryInfo parent = new DirectoryInfo(parentPath);


            foreach (FileInfo item in parent.GetFiles())
            {
                // Root "C:\App" and file "C:\App\bin\a.dll" give "\bin\a.dll" below; with root
                // "C:\App\" it is "bin\a.dll". AnalyzeExistFiles accepts both forms.
                string filename = item.FullName;

                // Remove root directory path string
                filename = filename.Substring(RootPath.Length, filename.Length - RootPath.Length);

                FoundFileNames.Add(filename);
            }

            foreach (DirectoryInfo item in parent.GetDirectories())
            {
                GetFile(item.FullName);
            }
        }

        /// <summary>
        /// Overwrites the target file with one FoundFileNames entry per line, in scan order.
        /// </summary>
        public static void OutputListFile(string filename)
        {
            using (StreamWriter writer = new StreamWriter(filename))
            {
                foreach (string foundFilename in FoundFileNames)
                {
                    writer.WriteLine(foundFilename);
                }
            }
        }

        /// <summary>
        /// Normalises RootPath with a trailing separator, then loads every line of ListFileName,
        /// empty ones included, into AllFileNames.
        /// </summary>
        public static void CombinePath()
        {
            // Without the separator, RootPath + itemPath in AnalyzeExistFiles would fuse the
            // folder name with the entry.
            if (!RootPath.EndsWith(PATH_SEPARATOR))
            {
                RootPath += PATH_SEPARATOR;
            }

            using (StreamReader reader = new StreamReader(ListFileName))
            {
                string line = string.Empty;

                AllFileNames.Clear();

                while (line != null)
                {
                    line = reader.ReadLine();

                    if (line != null)
                        AllFileNames.Add(line);
                }
            }
        }

        /// <summary>
        /// Splits list entries into existing and missing absolute paths and reports progress
        /// linearly from beginProgress to endProgress, capped at 100.
        /// </summary>
        public static void AnalyzeExistFiles(BackgroundWorker worker, int beginProgress, int endProgress)
        {
            // begin should like 0, end should like 50, then method return; second method 50-100

            int progressInterval = 1;

            int progressIntervalCount = endProgress - beginProgress;

            ExistFileNames.Clear();
            MissingFileNames.Clear();

            foreach (string item in AllFileNames)
            {
                string itemPath = item;

                // Only one leading separator is removed, because RootPath already ends with one
                // after CombinePath.
                if (itemPath.StartsWith(PATH_SEPARATOR))
                {
                    itemPath = itemPath.Substring(1, itemPath.Length - 1);
                }

                string filename = RootPath + itemPath;

                if (File.Exists(filename))
                {
                    ExistFileNames.Add(filename);
                }
                else
                {
                    MissingFileNames.Add(filename);
                }

                // With 200 entries and a 0 to 50 range, the first entry gives 1/200*50 = 0.25,
                // truncated to 0, and the last gives 50.
                float percent = ((float)progressInterval++ / AllFileNames.Count) * progressIntervalCount;

                int progress = (int)percent + beginProgress;

                if (progress > 100)
                {
                    progress = 100;
                }

                worker.ReportProgress(progress);
            }
        }

        // Must do After AnalyzeExistFiles
        public static void AnalyzeOldFile(BackgroundWorker worker, int beginProgress, int endProgress)
        {
            int progressInterval = 1;

            // Integer division: a range of 50 to 100 gives 25 per pass, so the passes cover 50 to
            // 75 and then 75 to 100.
            int progressIntervalCount = (endProgress - beginProgress) / 2;

            // Reset so the maximum comes only from this run's files.
            newestFileTime = DateTime.MinValue;

            foreach (string filename in ExistFileNames)
            {
                // 1. Find newest modify time of all match files

                DateTime modifyTime = File.GetLastWriteTime(filename);
                if (DateTime.Compare(modifyTime, newestFileTime) > 0)
                {
                    newestFileTime = modifyTime;
                }

                float percent = ((float)progressInterval++ / ExistFileNames.Count) * progressIntervalCount;

                int progress = (int)percent + beginProgress;

                if (progress > 100)
                {
                    progress = 100;
                }

                worker.ReportProgress(progress);
            }

            // Start the second pass where the first one ended.
            beginProgress += progressIntervalCount;

            progressInterval = 1;

            OldFileNames.Clear();

            foreach (string filename in ExistFileNames)
            {
                // 2. By Gear, check which files are old files

                DateTime modifyTime = File.GetLastWriteTime(filename);
                // Newest 10:30, file 10:00 and Gear 20 give 30 minutes, so the file is old; with
                // Gear 30 it is not.
                TimeSpan span = newestFileTime - modifyTime;
                if (span.TotalMinutes > Gear)
                {
                    OldFileNames.Add(filename);
                }

                float percent = ((float)progressInterval++ / ExistFileNames.Count) * progressIntervalCount;

                int progress = (int)percent + beginProgress;

                if (progress > 100)
                {
                    progress = 100;
                }

                worker.ReportProgress(progress);
            }
        }



        /// <summary>
        /// Reports success only when both the missing and old collections are empty; the "Matched"
        /// figure is the number of list entries.
        /// </summary>
        public static string GetGeneralResult()
        {
            StringBuilder result = new StringBuilder();

            if (MissingFileNames.Count == 0 && OldFileNames.Count == 0)
            {
                result.AppendLine("Success!!!    ->  All files are Correct!");
            }
            else
            {
                result.AppendLine("Failure!!!    ->  Not All files are Correct!");
            }

            result.AppendLine();

            result.Append(String.Format("Matched {0} Files." + TAB, AllFileNames.Count));
            result.Append(String.Format("Missing {0} Files." + TAB, MissingFileNames.Count));
            result.AppendLine(String.Format("{0} Files are Old.", OldFileNames.Count));
            result.AppendLine(String.Format("Newest File Modify Date is {0}.", newestFileTime));
            result.Append(String.Format("Old File Gear is {0} Minutes.", Gear));

            return result.ToString();
        }

        /// <summary>
        /// Writes a plain text report: header, general result, missing paths, then old files
        /// prefixed with their current write time.
        /// </summary>
        public static void ExportTxtResult(string txtFilename)
        {
            using (StreamWriter writer = new StreamWriter(txtFilename))
            {
                writer.WriteLine(string.Format("Check time: {0}", DateTime.Now));

                writer.WriteLine(string.Format("Check root path: {0}", RootPath));
    
                writer.WriteLine(GetGeneralResult());

                writer.WriteLine(SEPARATE_LINE);
                
                writer.WriteLine("Missing File:");

                foreach (string filename in MissingFileNames)
                {
                    writer.WriteLine(filename);
                }

                writer.WriteLine(SEPARATE_LINE);

                writer.WriteLine("Old File:");

                foreach (string filename in OldFileNames)
                {
                    StringBuilder content = new StringBuilder();

                    // The write time is read again at export, so it reflects the file as it is
                    // now.
                    DateTime lastModifyTime = File.GetLastWriteTime(filename);

                    content.Append(lastModifyTime.ToShortDateString() + "  " + lastModifyTime.ToLongTimeString() + TAB);

                    content.Append(filename);

                    writer.WriteLine(content.ToString());
                }
            }

        }

        /// <summary>
        /// Builds the report as indented XML in memory, then applies the XSLT at xslPath and writes
        /// the output to htmlFilename.
        /// </summary>
        public static void ExportXMLResult(string htmlFilename)
        {
            // Create the XmlWriterSettings object.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "    ";

            StringBuilder xmlString = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xmlString, settings))
            {
                // Write XML data.
                writer.WriteStartDocument();

                writer.WriteStartElement("CheckResult");

                writer.WriteElementString("CheckTime", DateTime.Now.ToString());
                writer.WriteElementString("RootPath", RootPath);

                writer.WriteStartElement("GeneralResult");
                // CDATA keeps the multi-line summary text unescaped for the stylesheet.
                writer.WriteCData(GetGeneralResult());
                writer.WriteEndElement(); // Finished GeneralResult Node

                writer.WriteStartElement("MissingFiles");

                foreach (string filename in MissingFileNames)
                {
                    writer.WriteElementString("MissingFile", filename);
                }

                writer.WriteEndElement(); // Finished MissingFiles Node

                writer.WriteStartElement("OldFiles");

                foreach (string filename in OldFileNames)
                {
                    DateTime lastModifyTime = File.GetLastWriteTime(filename);

                    writer.WriteStartElement("OldFile");

                    writer.WriteElementString("ModifyTime", lastModifyTime.ToShortDateString() + "  " + lastModifyTime.ToLongTimeString() + "  ");
                    writer.WriteElementString("FilePath", filename);

                    writer.WriteEndElement(); // Finished OldFile Node
                }

                writer.WriteEndElement(); // Finished OldFiles Node

                writer.WriteEndElement(); // Finished CheckResult Node

                writer.WriteEndDocument();
                writer.Flush();
            }

            // The target is removed before the transform writes a new file.
            FileSystem.SafeDeleteFile(htmlFilename);

            // Using the stringreader as the input to the XpathDocument.
            using (StringReader reader = new StringReader(xmlString.ToString()))
            {
                // Declare an XPathDocument.
                XPathDocument myXPathDoc = new XPathDocument(XmlReader.Create(reader));

                // Create an XslTransform and load the style sheet.
                XslCompiledTransform myXslTrans = new XslCompiledTransform();

                // Loaded on every export, from XSLT\Report.xsl beside the application executable.
                myXslTrans.Load(xslPath);

                // Execute the transform and output the results to a file.
                using (XmlTextWriter myWriter = new XmlTextWriter(htmlFilename, null))
                {
                    myXslTrans.Transform(myXPathDoc, null, myWriter);
                }
            }
        }

        #endregion
    }
}
