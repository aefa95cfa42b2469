/*
 * Small file-system helpers: a delete that clears the read-only attribute first and silently skips
 * files it cannot remove, plus existence checks for folders and files.
 */
using System;
using System.IO;

namespace WelvaNo.Tools.InstalledFilesChecker.Core {
    public static class FileSystem {
        /// <summary>
        /// 刪除指定内容，若他是唯讀檔案則補償剝除唯讀再刪除，
        /// 若刪除失敗則暫時略過不作處理
        /// </summary>
        /// <param name="path">指定的檔案路徑/檔名</param>
        public static void SafeDeleteFile(string path) {
            // Null and empty paths are both rejected with ArgumentNullException. A path to a file
            // that does not exist is a no-op.
            if (String.IsNullOrEmpty(path)) {
                throw new System.ArgumentNullException("path");
            }

            try {
                if (File.Exists(path)) {
                    FileAttributes fa = File.GetAttributes(path);
                    bool isReadOnly = (fa & FileAttributes.ReadOnly) != 0;
                    if (isReadOnly)  // 是唯讀就剝除他的唯讀屬性重置為Normal狀態
                    {
                        // Setting Normal replaces every attribute, not only read-only, so flags
                        // such as hidden are dropped before deletion.
                        File.SetAttributes(path, FileAttributes.Normal);
                    }

                    // A locked file or denied access raises an exception that is caught below, so
                    // the caller gets no sign that the file remains.
                    File.Delete(path);
                }
            } catch (IOException) {
                // ignore
            } catch (UnauthorizedAccessException) {
                // ignore
            }
        }

        /// <summary>
        /// 檢查目錄是否存在
        /// </summary>
        /// <param name="folderPath">檔案目錄</param>
        public static bool CheckFolder(string folderPath) {
            if (Directory.Exists(folderPath)) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// 檢查檔案是否存在
        /// </summary>
        /// <param name="filePath">檔案路徑</param>
        public static bool CheckFile(string filePath) {
            if (File.Exists(filePath)) {
                return true;
            } else {
                return false;
            }
        }
    }
}
