namespace Model
{
    /// <summary>
    /// 备份文件：a file in the server's backup folder (SystemSetting_GetBackedFile), downloaded by name through
    /// FileManage_GetStream.
    /// </summary>
    public class ViewFileInfo : ModelBase
    {
        public ViewFileInfo() : base() { }

        private string _strFileName;
        private int _intFileSize;

        /// <summary>
        /// 文件名
        /// </summary>
        public string strFileName
        {
            get { return _strFileName; }
            set
            {
                if (_strFileName != value)
                {
                    _strFileName = value;
                    base.OnPropertyChanged("strFileName");
                }
            }
        }

        /// <summary>
        /// 文件大小 (bytes)
        /// </summary>
        public int intFileSize
        {
            get { return _intFileSize; }
            set
            {
                if (_intFileSize != value)
                {
                    _intFileSize = value;
                    base.OnPropertyChanged("intFileSize");
                }
            }
        }
    }
}
