using System;
using System.Collections.Generic;
using Model;

namespace Client.SystemSetting.Views
{
    /// <summary>
    /// 备份数据库：the backup files in the server's backup folder; backs up to a new file, deletes one.
    /// </summary>
    public class VMBackupDb : ViewModelBase
    {
        private List<ViewFileInfo> _listFileInfo;

        public VMBackupDb()
        {
            strBakDirectory = Gloabal.ApartmentServer.SystemSetting_GetBakDirectory();
            strFileName = string.Format("ApartmentFee{0:yyyyMMddHHmmss}.bak", DateTime.Now);
            Refresh();
        }

        /// <summary>
        /// 备份文件夹 (on the server)
        /// </summary>
        public string strBakDirectory { get; set; }

        /// <summary>
        /// 备份文件名
        /// </summary>
        public string strFileName { get; set; }

        /// <summary>
        /// 备份文件列表
        /// </summary>
        public List<ViewFileInfo> listFileInfo
        {
            get { return _listFileInfo; }
            set
            {
                _listFileInfo = value;
                OnPropertyChanged("listFileInfo");
            }
        }

        public void Refresh()
        {
            listFileInfo = Gloabal.ApartmentServer.SystemSetting_GetBackedFile();
        }

        /// <summary>
        /// 备份到 strFileName
        /// </summary>
        public void BackDataBase()
        {
            Gloabal.ApartmentServer.SystemSetting_BackDataBase(strFileName);
            Refresh();
        }

        /// <summary>
        /// 删除备份文件
        /// </summary>
        public void DeleteBakFile(string strDeleteFileName)
        {
            Gloabal.ApartmentServer.SystemSetting_DeleteBakFile(strDeleteFileName);
            Refresh();
        }
    }
}
