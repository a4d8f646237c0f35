using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DAL;
using Model;
using Sms;

namespace BLL
{
    /// <summary>
    /// 系统设置：database backups in the server's backup folder, the SMS balance, raw SQL.
    /// </summary>
    public class BSystemSetting : BBase
    {
        /// <summary>
        /// 备份文件夹
        /// </summary>
        internal static string BakDirectory
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Backup"); }
        }

        /// <summary>
        /// 备份文件列表，按文件名
        /// </summary>
        public List<ViewFileInfo> GetBackedFile()
        {
            if (!Directory.Exists(BakDirectory))
            {
                return new List<ViewFileInfo>();
            }
            return new DirectoryInfo(BakDirectory).GetFiles().OrderBy(c => c.Name)
                .Select(c => new ViewFileInfo { strFileName = c.Name, intFileSize = (int)Math.Min(c.Length, int.MaxValue) })
                .ToList();
        }

        /// <summary>
        /// 备份数据库 to the named file of the backup folder (replaced if it exists): BACKUP DATABASE on SQL Server,
        /// a copy of the .mdb file on Access.
        /// </summary>
        public void BackDataBase(string strFileName)
        {
            string strPath = BFileManage.PathInFolder(BakDirectory, strFileName);
            Directory.CreateDirectory(BakDirectory);
            if (Utility.DataBaseType == EDatabaseType.Access)
            {
                File.Copy(ConnectionPart("Data Source"), strPath, true);
            }
            else
            {
                // BACKUP takes no parameters for the database; the file is a T-SQL literal
                m_DataMapper.ExeNoQuery(string.Format("BACKUP DATABASE [{0}] TO DISK = '{1}' WITH INIT",
                    ConnectionPart("DataBase"), strPath.Replace("'", "''")));
            }
        }

        /// <summary>
        /// A part of DAL.DataMapper.ConnectiongString, e.g. "DataBase" (as Gloabal builds it) or "Data Source".
        /// </summary>
        private static string ConnectionPart(string strName)
        {
            Match m = Regex.Match(DataMapper.ConnectiongString, @"(?:^|;)\s*" + strName + @"\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            return m.Groups[1].Value.Trim();
        }

        /// <summary>
        /// 删除备份文件
        /// </summary>
        public void DeleteBakFile(string strDeleteFileName)
        {
            File.Delete(BFileManage.PathInFolder(BakDirectory, strDeleteFileName));
        }

        /// <summary>
        /// 备份文件夹的路径
        /// </summary>
        public string GetBakDirectory()
        {
            return BakDirectory;
        }

        /// <summary>
        /// 短信余额：the messages the SMS account can still send, as the gateway answers.
        /// </summary>
        public string QueryBalance(string strUserName, string strPwd)
        {
            return SmsGateway.QueryBalance(strUserName, strPwd).ToString();
        }

        /// <summary>
        /// 执行查询SQL：the result as the first table of a DataSet.
        /// </summary>
        public DataSet GetTableBySql(string strSql)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(m_DataMapper.QueryForDataTable(strSql));
            return ds;
        }

        /// <summary>
        /// 执行SQL：the number of rows affected.
        /// </summary>
        public int ExeSql(string strSql)
        {
            return m_DataMapper.ExeNoQuery(strSql);
        }
    }
}
