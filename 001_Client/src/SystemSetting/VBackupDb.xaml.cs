/*
 * Lets the user back up the database on the server, delete backup files and download them to this
 * machine. The work goes through the view model built in the constructor, which loads the backup
 * folder, a timestamped default file name and the list of files. After each backup or delete, the
 * view model asks the server for the list again. A download asks for a local path first and then
 * hands that path and the file's info to a separate download dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Model;
using Client.SystemSetting.Views;
using Client.Utility;

namespace Client.SystemSetting
{
    /// <summary>
    /// 备份数据库：backs the database up to a file of the server's backup folder, lists, deletes and downloads
    /// those files.
    /// </summary>
    public partial class VBackupDb : UserControl
    {
        private VMBackupDb _View;

        public VBackupDb()
        {
            InitializeComponent();
            _View = new VMBackupDb();
            this.DataContext = _View;
        }

        private void btnBackup_Click(object sender, RoutedEventArgs e)
        {
            // Only an empty name is refused; the view model's default name, such as
            // ApartmentFee20240101120000.bak, passes.
            if (string.IsNullOrEmpty(_View.strFileName))
            {
                MessageBox.Show("请输入备份文件名", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The busy cursor goes up before the blocking server call.
            UiServices.SetBusyState();
            _View.BackDataBase();
            // The message is reached only if BackDataBase returns; an exception from the server
            // skips it.
            MessageBox.Show("备份成功", "", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

        private void linkDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确认要删除吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            Hyperlink link = sender as Hyperlink;
            // The delete link's Tag is turned into text and used as the server-side file name to
            // remove.
            _View.DeleteBakFile(link.Tag.ToString());
        }

        /// <summary>
        /// Asks where to save the file, then downloads it from the server in VDownloadFile.
        /// </summary>
        private void linkDownload_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The download link's Tag must be a ViewFileInfo, unlike the delete link's Tag.
            ViewFileInfo objViewFileInfo = link.Tag as ViewFileInfo;
            // A WinForms save dialog with the remote file name as its default; RestoreDirectory
            // puts the process's current directory back after the dialog closes.
            System.Windows.Forms.SaveFileDialog diaSaveFile = new System.Windows.Forms.SaveFileDialog();
            diaSaveFile.FileName = objViewFileInfo.strFileName;
            diaSaveFile.RestoreDirectory = true;
            if (diaSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Runs only if the user picked a path, and takes the chosen local path plus the
                // file's info.
                VDownloadFile view = new VDownloadFile(diaSaveFile.FileName, objViewFileInfo);
                view.ShowDialog();
            }
        }
    }
}
