/*
 * A user control for a status report: the constructor wraps the gvStatus grid in a VMHouseStatus
 * and makes it the data context, and the export handler hands off to that view model.
 */
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    public partial class VHouseStatus : UserControl
    {
        VMHouseStatus _View;
        public VHouseStatus()
        {
            InitializeComponent();
            _View = new VMHouseStatus(gvStatus);

            this.DataContext = _View;
        }

        #region 操作

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty table shows a warning and skips the export.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportExcel();
        }

        #endregion

    }
}
