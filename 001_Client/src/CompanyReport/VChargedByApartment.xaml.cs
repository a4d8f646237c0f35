/*
 * Shows charges by apartment and day through a view model that is built with this control's grid
 * and bound as its data context; query and export clicks set a busy state and hand off to that
 * view model.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.Utility;
using Client.CurrentReport;
using Client.CompanyReport.Views;

namespace Client.CompanyReport
{
    /// <summary>
    /// VChargedByApartment.xaml 的交互逻辑
    /// </summary>
    public partial class VChargedByApartment : UserControl
    {
        VMChargedByApartment _View;
        public VChargedByApartment()
        {
            this.InitializeComponent();
            // Passing the detail handler in lets hyperlinks the view model creates call back into
            // this control.
            _View = new VMChargedByApartment(gvChargedDay, new RoutedEventHandler(linkViewContentDetail));
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            _View.Refresh();

        }
        

        private void linkViewContentDetail(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            var target = (link.Tag as MoneyByDay_Content);
            // Rows with no operate day open no detail window.
            if (!target.dtmOperateDay.HasValue)
                return;

            // Start and end are the same day, so the detail window covers that single day only.
            var dtmStart = target.dtmOperateDay.Value;
            var dtmEnd = target.dtmOperateDay.Value;

            VMoneyByDay_Setting_Detail page = new VMoneyByDay_Setting_Detail(target.intApartmentInfoID, dtmStart, dtmEnd);
            page.Show();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A table holding exactly one row is treated like a null table: nothing is exported.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 1)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            UiServices.SetBusyState();
            _View.ExportExcel();

        }
    }
}
