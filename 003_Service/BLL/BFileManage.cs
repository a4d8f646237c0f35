using System;
using System.IO;

namespace BLL
{
    /// <summary>
    /// 文件管理：server files handed to the client (the backups, downloaded through FileManage_GetStream).
    /// </summary>
    public static class BFileManage
    {
        /// <summary>
        /// 返回文件流：a backup file of the server's backup folder, opened for reading.
        /// </summary>
        public static Stream GetStream(string strFileName)
        {
            return new FileStream(PathInFolder(BSystemSetting.BakDirectory, strFileName), FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// The full path of a file named directly in the folder; a name that is empty or leaves the folder (a path,
        /// "..") is refused.
        /// </summary>
        internal static string PathInFolder(string strFolder, string strFileName)
        {
            if (string.IsNullOrEmpty(strFileName) || Path.GetFileName(strFileName) != strFileName || strFileName == "." || strFileName == "..")
            {
                throw new ArgumentException(string.Format("文件名“{0}”不合法", strFileName));
            }
            return Path.Combine(Path.GetFullPath(strFolder), strFileName);
        }
    }
}
