/*
 * Drives a tax report control through its VMMoneyByTax view model. The query button reloads the
 * model, and export writes the data out only when rows exist. A detail link opens a modal
 * VMoneyByPeriod_Detail window for either one charge setting or every taxed setting listed. That
 * window reuses the model's current filter choices, so it reflects whatever the user last
 * selected. The model's blnIsAllMoney flag decides whether the period date range is applied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Client.CurrentReport.Views;
using Client.CommonForm;

namespace Client.CurrentReport
{
    public partial class VMoneyByTax : UserControl
    {
        VMMoneyByTax _View;
        public VMoneyByTax()
        {
            InitializeComponent();
            _View = new VMMoneyByTax();
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // An empty or missing list stops here with an error message, so ExportExcel only runs
            // when there are rows.
            if (_View.listViewMoneyByPeriod == null || _View.listViewMoneyByPeriod.Count == 0)
            {
                MessageBox.Show("没有数据需要导出！", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.ExportExcel();
        }

        private void linkAllDetail_Click(object sender, RoutedEventArgs e)
        {
            // A non-null Tag is parsed as a single charge setting ID, and int.Parse throws if that
            // text is not numeric.
            Hyperlink link = sender as Hyperlink;
            List<int> selectSettingIds = new List<int>();
            if (link.Tag != null)
            {
                selectSettingIds.Add(int.Parse(link.Tag.ToString()));
            }
            else
            {
                // The totals row sums the taxed rows shown, so the detail covers their settings (the
                // 不指定 row, -1, has no tax rate and is left out of the totals).
                selectSettingIds = _View.listViewMoneyByPeriod.Where(c => c.intChargeSettingID != null && c.intChargeSettingID != -1).Select(c => c.intChargeSettingID.Value).ToList();
            }
            VMoneyByPeriod_Detail view;
            // When blnIsAllMoney is set, the period start and end go in as null, so the detail is
            // bounded only by the operate dates; otherwise both date ranges are passed.
            if (_View.blnIsAllMoney)
            {
                view = new VMoneyByPeriod_Detail(_View.dtmOperateStartDay,
                                                                               _View.dtmOperateEndDay, 
                                                                               null, 
                                                                               null,
                                                                               selectSettingIds, 
                                                                               _View.SelectedBuildingIDs, 
                                                                               _View.SelectedPayIDs,
                                                                               _View.SelectedAuditStatusIDs, 
                                                                               _View.SelectedBuldingStatusIDs);
                // ShowDialog blocks this control until the detail window is closed.
                view.ShowDialog();
            }
            else
            {
                view = new VMoneyByPeriod_Detail(_View.dtmOperateStartDay,
                                                                         _View.dtmOperateEndDay, 
                                                                         _View.dtmPeriodStartDay,
                                                                         _View.dtmPeriodEndDay, 
                                                                         selectSettingIds, 
                                                                         _View.SelectedBuildingIDs, 
                                                                         _View.SelectedPayIDs,
                                                                         _View.SelectedAuditStatusIDs, 
                                                                         _View.SelectedBuldingStatusIDs);
                view.ShowDialog();
            }
        }
    }
}
