/*
 * An apartment charge-rate report view. It binds to a VMChargeRateByApartment, which holds the
 * statistics start and end dates, the operation cutoff date and the result list. The query button
 * checks that all three dates are set, then shows the busy state and calls Refresh; export runs
 * only when the list has rows. Six hyperlink handlers read an apartment ID from the clicked link's
 * Tag and open a charged, unpaid or should-charge detail window. The "this" variants cover the
 * statistics start to end dates, and the "before" variants end on the day before the start date.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Client.CompanyReport.Views;
using Client.CurrentReport;
using Client.Utility;


namespace Client.CompanyReport
{
    /// <summary>
    /// VChargeRateByApartment.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeRateByApartment : UserControl
    {
        private VMChargeRateByApartment _View;
        public VChargeRateByApartment()
        {
            InitializeComponent();
            _View = new VMChargeRateByApartment();
            // The whole control binds to the view model, so the date pickers and result grid share
            // the same state that the handlers read.
            this.DataContext = _View;
        }
        private void linkViewThisChargedDetail(object sender, RoutedEventArgs e)
        {
            int intSelectApartmentID = -1;//-1查询所有，有一个选中的小区ID，Int
            Hyperlink link = sender as Hyperlink;
            // The Tag must hold an integer string: int.Parse throws on anything else, and a sender
            // that is not a Hyperlink leaves link null before this line.
            int id = int.Parse(link.Tag.ToString());
            // A Tag of -1 opens nothing, so a row carrying -1 has inert links.
            if (id != -1)
            {
                intSelectApartmentID = id;
                //构建临时变量
                //ChargedDetail
                VChargeRate_Charged_Detail v = new VChargeRate_Charged_Detail(intSelectApartmentID,//小区ID
                 _View.dtmDataStartDate.Value, //时间段开始时间
                 _View.dtmDataEndDate.Value,   //时间段结束时间
                 _View.dtmOperateEndDate.Value,//操作截止日期
                 null,//查询楼宇id
                 null,//查询roomTypeID
                 null);
                // Nulls for building and room type leave those filters unset, so the detail covers
                // the whole apartment.
                v.Show();
            }
            else { return; }
        }
        private void linkViewThisUnChargedDetail(object sender, RoutedEventArgs e)
        {
            int intSelectApartmentID = -1;//-1查询所有，有一个选中的小区ID，Int
            Hyperlink link = sender as Hyperlink;
            int id = int.Parse(link.Tag.ToString());
            if (id != -1)
            {
                intSelectApartmentID = id;
                // The unpaid detail gets the operation cutoff moved one day later, so a cutoff
                // date of the 10th is passed as the 11th; the charged and should-charge windows
                // receive the cutoff unchanged.
                VChargeRate_UnCharged_Detail v = new VChargeRate_UnCharged_Detail(
                intSelectApartmentID,//小区ID
                _View.dtmDataStartDate.Value,   //时间段开始时间
                _View.dtmDataEndDate.Value,   //时间段结束时间
                null,//楼宇id
                null,//roomTypeID
                _View.dtmOperateEndDate.Value.AddDays(1),//操作截止日期
                new DateTime(2050, 12, 31),//收费截止时间
               null);
                v.Show();
            }
            else { return; }
        }
        private void linkViewBeforeUnChargedDetail(object sender, RoutedEventArgs e)
        {
            int intSelectApartmentID = -1;//-1查询所有，有一个选中的小区ID，Int
            Hyperlink link = sender as Hyperlink;
            int id = int.Parse(link.Tag.ToString());
            if (id != -1)
            {
                intSelectApartmentID = id;
                // Earlier-period unpaid runs from a fixed 1900-01-01 floor to the day before the
                // statistics start date.
                VChargeRate_UnCharged_Detail v = new VChargeRate_UnCharged_Detail(intSelectApartmentID,//小区ID
                new DateTime(1900, 1, 1),//时间段开始时间
                _View.dtmDataStartDate.Value.AddDays(-1),   //时间段结束时间
                null,//楼宇id
                null,//roomTypeID
                _View.dtmOperateEndDate.Value.AddDays(1),//操作截止日期
                new DateTime(2050, 12, 31),//收费截止时间
                null);
                v.Show();
            }
            else { return; }
        }
        private void linkViewBeforeShouldChargedDetail(object sender, RoutedEventArgs e)
        {
            int intSelectApartmentID = -1;//-1查询所有，有一个选中的小区ID，Int
            Hyperlink link = sender as Hyperlink;
            // The .Value reads below assume the dates are set; Value throws on a null date, so the
            // links are meant to be used after a validated query.
            int id = int.Parse(link.Tag.ToString());
            if (id != -1)
            {
                intSelectApartmentID = id;
                // Same window as linkViewBeforeUnChargedDetail, from 1900-01-01 to the day before
                // the start date; for example, a start on the 1st of a month ends it on the last
                // day of the previous month.
                VChargeRate_ShouldCharge_Detail v = new VChargeRate_ShouldCharge_Detail(
                intSelectApartmentID,//小区ID
                new DateTime(1900, 1, 1),//时间段开始时间
                 _View.dtmDataStartDate.Value.AddDays(-1),   //时间段结束时间
                _View.dtmOperateEndDate.Value,//操作截止日期
                null,//楼宇id
                null,//roomTypeID
              default(int?),
                null);
                v.Show();
            }
            else { return; }
        }
        private void linkViewThisShouldChargedDetail(object sender, RoutedEventArgs e)
        {
            int intSelectApartmentID = -1;//-1查询所有，有一个选中的小区ID，Int
            Hyperlink link = sender as Hyperlink;
            int id = int.Parse(link.Tag.ToString());
            if (id != -1)
            {
                intSelectApartmentID = id;
                VChargeRate_ShouldCharge_Detail v = new VChargeRate_ShouldCharge_Detail(
                intSelectApartmentID,//小区ID
               _View.dtmDataStartDate.Value,//时间段开始时间
                 _View.dtmDataEndDate.Value,   //时间段结束时间
                _View.dtmOperateEndDate.Value,//操作截止日期
                null,//楼宇id
                null,//roomTypeID
                 default(int?),
                null);
                v.Show();
            }
            else { return; }
        }
        private void linkViewBeforeChargedDetail(object sender, RoutedEventArgs e)
        {
            int intSelectApartmentID = -1;//-1查询所有，有一个选中的小区ID，Int
            Hyperlink link = sender as Hyperlink;
            int id = int.Parse(link.Tag.ToString());
            if (id != -1)
            {
                intSelectApartmentID = id;
                ////构建临时变量
                ////ChargedDetail
                VChargeRate_Charged_Detail v = new VChargeRate_Charged_Detail(intSelectApartmentID,//小区ID
                null,//时间段的开始时间
                 _View.dtmDataStartDate.Value.AddDays(-1), //时间段结束时间
                 _View.dtmOperateEndDate.Value,//操作截止日期
                 null,//查询楼宇id
                 null,//查询roomTypeID
                  null);
                v.Show();
            }
            else { return; }
        }

        #region Other

        private void btnQueryClick(object sender, RoutedEventArgs e)
        {
            //首先判断业务规则
            //必须输入统计开始时间
            //必须输入统计结束时间
            //必须输入收费截止时间
            if (!_View.dtmDataStartDate.HasValue)
            {
                // The checks run in the order start, end, cutoff, and each stops at the first
                // missing date, so only one message shows per click.
                MessageBox.Show("请输入统计开始时间", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            if (!_View.dtmDataEndDate.HasValue)
            {
                MessageBox.Show("请输入统计结束时间", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            if (!_View.dtmOperateEndDate.HasValue)
            {
                MessageBox.Show("请输入收费截止时间", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            //规则通过，显示忙状态
            UiServices.SetBusyState();
            //开始执行查询
            _View.Refresh();

        }
       
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Guards both an unqueried view, where the list is null, and an empty result before
            // ExportExcel is called.
            if (_View.listChargeRate == null || _View.listChargeRate.Count==0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            _View.ExportExcel();
        }
        #endregion
    }
}
