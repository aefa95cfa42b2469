/*
 * Reads the http protocol's shell open command from HKEY_CLASSES_ROOT and extracts the browser
 * executable path from it. GetDefaultBrowserPath gets the raw command text from
 * GetDefaultBrowerName, then uses GetText to take the first double-quoted span. SetDefaultBrowser
 * writes that same command value, plus the DDE application name.
 */
using System;
using System.Text.RegularExpressions;

namespace WelvaNo.Tools.InstalledFilesChecker.Core {
    public static class BrowserHelper {
        /// <summary>
        /// Registry path that both the read and the write use, so they touch the same command
        /// value.
        /// </summary>
        private static string MainKey = @"http\shell\open\command";

        /// <summary>
        /// 獲取系統默認瀏覽器所在路徑
        /// </summary>
        /// <returns>默認瀏覽器執行檔路徑</returns>
        public static string GetDefaultBrowserPath() {
            string defaultBrowserName = GetDefaultBrowerName();
            try {
                // Group 1 is the named key group, which holds the text between the first pair of
                // quotes. For a command like "C:\b\app.exe" "%1" this returns C:\b\app.exe. An
                // empty name finds no match and yields an empty string, not the fallback.
                return GetText(defaultBrowserName, @"""(?<key>.*?)""", 1);
            } catch (Exception) {
                return "IEXPLORE.exe";
            }
        }

        /// <summary>
        /// 獲取系統默認瀏覽器名稱
        /// </summary>
        private static string GetDefaultBrowerName() {
            string DefaultBrowserName = string.Empty;
            try {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(MainKey)) {
                    // Reads the key's default value. A missing key or value throws here, and the
                    // catch turns that into an empty string.
                    DefaultBrowserName = key.GetValue("").ToString();
                }
            } catch {
                DefaultBrowserName = string.Empty;
            }
            return DefaultBrowserName;
        }

        /// <summary>
        /// Set default browser
        /// </summary>
        /// <param name="browserExePath">IE,FireFox exe file path</param>
        /// <returns>Success true or false</returns>
        private static bool SetDefaultBrowser(string browserExePath) {
            string SetMainKey = @"http\shell\open\ddeexec\Application";
            bool success = false;
            try {
                string browserShellOpenCommand = string.Format("\"{0}\" \"%1\"", browserExePath);
                // The command value is written before the second key is opened. If a later step
                // throws, this write stays in place while false is returned.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(MainKey, true);
                key.SetValue("", browserShellOpenCommand);
                key.Close();

                System.IO.FileInfo browserExeFile = new System.IO.FileInfo(browserExePath);
                // Strips the extension, so C:\x\app.exe gives app.
                string browserExeName = browserExeFile.Name.Replace(browserExeFile.Extension, "");
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(SetMainKey, true);
                key.SetValue("", browserExeName);
                key.Close();

                success = true;
            } catch (Exception) {
                success = false;
            }
            return success;
        }

        private static string GetText(string sInput, string sRegex, int iGroupIndex) {
            Regex Reg = new Regex(sRegex, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
            Match mc = Reg.Match(sInput);
            if (mc.Success) {
                // An index of zero or below returns the whole match instead of a group.
                if (iGroupIndex > 0) {
                    return mc.Groups[iGroupIndex].Value;
                } else {
                    return mc.Value;
                }
            }
            return string.Empty;
        }
    }
}
