/*
 * Wires a report user control to its VMMoneyByClient view model. Query and export clicks call the
 * model after setting a busy state, and a per-row hyperlink opens a detail window filtered by the
 * model's current dates, settings and buildings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Service;

using Client.CurrentReport.Views; 
using Client.Utility; 

namespace Client.CurrentReport
{
    public partial class VMoneyByClient : UserControl
    {
        VMMoneyByClient _View;

        public VMoneyByClient()
        {
            InitializeComponent();
            // InitializeComponent has to run first, because gvChargedDay is only created there and
            // the view model is given that grid.
            _View = new VMMoneyByClient(gvChargedDay);
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            _View.Refresh();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A missing table, or one holding a single row, is reported as having nothing to
            // export.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 1)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                UiServices.SetBusyState();
                _View.ExportExcel();
            }
        } 
        #region 客户详细信息
        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            if (link.Tag == null) return;
            // The Tag must hold an integer ID, because int.Parse throws on any other text.
            int _ApartmentID = int.Parse(link.Tag.ToString());
            VMoneyByDay_Setting_Detail view = new VMoneyByDay_Setting_Detail(
                Gloabal.intApartmentInfoID,
                _View.dtmStartDay,
                _View.dtmEndDay,
                _View.SelectedSettingIDs,
                _View.SelectedBuildingIDs,
                null,
                Model.ViewMoneyByDay.EnumSource.Byclient,
                null,
                _ApartmentID,
                null);
            view.Show();
        }
        #endregion

    }
}
