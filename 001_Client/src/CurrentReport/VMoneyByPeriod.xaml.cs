/*
 * A WPF user control whose toolbar and grid handlers delegate to a single VMMoneyByPeriod view
 * model, which also serves as the binding DataContext. Query and export clicks go straight to the
 * view model, and export first checks that the result list has rows. Four hyperlink handlers each
 * open a modal VMoneyByPeriod_Detail window. Each passes the view model's operate date range, a
 * different mix of period start and end dates, and the current filter selections. A hyperlink's
 * Tag, when present, narrows the setting filter to that single ID.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;
using Model;
using Client.CommonForm;

namespace Client.CurrentReport
{
    /// <summary>
    /// VMoneyByPeriod.xaml 的交互逻辑
    /// </summary>
    public partial class VMoneyByPeriod : UserControl
    {
        /// <summary>
        /// The one view model shared by every handler, created once in the constructor, so filters
        /// and results persist for the life of the control.
        /// </summary>
        VMMoneyByPeriod _View;
        public VMoneyByPeriod()
        {
            InitializeComponent();
            _View = new VMMoneyByPeriod();
            // XAML bindings resolve against this view model, so filter inputs and the result grid
            // read from the same object the handlers use.
            this.DataContext = _View;
        }
        #region 查询
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }
        #endregion
        #region 导出EXCEL
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null list and an empty list both count as nothing to export, and the handler stops
            // after the message box.
            if (_View.listViewMoneyByPeriod == null || _View.listViewMoneyByPeriod.Count == 0)
            {
                MessageBox.Show("没有数据需要导出！", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportExcel();
        }
        #endregion
        #region 查看详细信息
        /// <summary>
        /// 查看以前缴费
        /// </summary>
        private void linkBeforeDetail_Click(object sender, RoutedEventArgs e)
        {
            // The sender is taken to be the clicked Hyperlink, whose Tag carries a setting ID on
            // per-row links.
            Hyperlink hl = sender as Hyperlink;
            List<int> lnSettings = new List<int>();
            if (hl.Tag != null)
            {
                // A Tag of 5 gives the list [5], limiting the detail to that one setting;
                // int.Parse throws if the Tag text is not an integer.
                lnSettings.Add(int.Parse(hl.Tag.ToString()));
            }
            else
            {
                // With no Tag, all selected setting IDs are copied into a new list, so the detail
                // window gets its own list rather than the view model's collection.
                lnSettings = new List<int>(_View.SelectedSettingIDs);
            }
            // This variant passes the period start date and null for the period end.
            VMoneyByPeriod_Detail window = new VMoneyByPeriod_Detail(_View.dtmOperateStartDay,
                _View.dtmOperateEndDay, 
                 _View.dtmPeriodStartDay, 
                null,
                lnSettings,
                 _View.SelectedBuildingIDs,
                 _View.SelectedPayIDs,
                 _View.SelectedAuditStatusIDs,
                 _View.SelectedBuldingStatusIDs);
            window.ShowDialog();
        }
        /// <summary>
        /// 查看本期缴费
        /// </summary>
        private void linkCurrentDetail_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hl = sender as Hyperlink;
            List<int> lnSettings = new List<int>();
            if (hl.Tag != null)
            {
                lnSettings.Add(int.Parse(hl.Tag.ToString()));
            }
            else
            {
                lnSettings = new List<int>(_View.SelectedSettingIDs);
            }
            // This variant passes both the period start and the period end dates.
            VMoneyByPeriod_Detail window = new VMoneyByPeriod_Detail(_View.dtmOperateStartDay,
                _View.dtmOperateEndDay, 
                _View.dtmPeriodStartDay,
                _View.dtmPeriodEndDay, 
                lnSettings,
                 _View.SelectedBuildingIDs,
                 _View.SelectedPayIDs,
                 _View.SelectedAuditStatusIDs,
                 _View.SelectedBuldingStatusIDs);
            window.ShowDialog();
        }
        /// <summary>
        /// 预付款
        /// </summary>
        private void linkPrepayDetail_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hl = sender as Hyperlink;
            List<int> lnSettings = new List<int>();
            if (hl.Tag != null)
            {
                lnSettings.Add(int.Parse(hl.Tag.ToString()));
            }
            else
            {
                lnSettings = new List<int>(_View.SelectedSettingIDs);
            }
            // This variant passes null for the period start and only the period end date.
            VMoneyByPeriod_Detail window = new VMoneyByPeriod_Detail(_View.dtmOperateStartDay,
                _View.dtmOperateEndDay,
                 null, _View.dtmPeriodEndDay, 
                 lnSettings,
                 _View.SelectedBuildingIDs,
                 _View.SelectedPayIDs,
                 _View.SelectedAuditStatusIDs,
                 _View.SelectedBuldingStatusIDs);
            window.ShowDialog();
        }
        /// <summary>
        /// 预收入
        /// </summary>
        private void linkAllDetail_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hl = sender as Hyperlink;
            List<int> lnSettings = new List<int>();
            if (hl.Tag != null)
            {
                lnSettings.Add(int.Parse(hl.Tag.ToString()));
            }
            else
            {
                lnSettings = new List<int>(_View.SelectedSettingIDs);
            }
            // This variant passes null for both period dates, leaving only the operate date range
            // and the filter lists.
            VMoneyByPeriod_Detail window = new VMoneyByPeriod_Detail(_View.dtmOperateStartDay,
                _View.dtmOperateEndDay,
                null, 
                null, 
                lnSettings,
                 _View.SelectedBuildingIDs,
                 _View.SelectedPayIDs,
                 _View.SelectedAuditStatusIDs,
                 _View.SelectedBuldingStatusIDs);
            window.ShowDialog();
        }
        #endregion
    }
}
