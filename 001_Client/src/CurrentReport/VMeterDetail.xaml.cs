/*
 * Hosts the meter-reading detail view. The constructor gives the house-code box the shared
 * house-code list, both as its items and as its suggestion source, and binds a VMMeterDetail view
 * model as DataContext. The two click handlers check that model's dates or result list, then call
 * its Refresh or ExportExcel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.CurrentReport.Views;
using dragonz.actb.provider;
namespace Client.CurrentReport
{
    /// <summary>
    /// 抄表明细
    /// </summary>
    public partial class VMeterDetail : UserControl
    {
        /// <summary>
        /// The one view model, created in the constructor. Both handlers read its dates and list
        /// and call into it, so it must be set before any click.
        /// </summary>
        VMMeterDetail _View = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public VMeterDetail()
        {
            this.InitializeComponent();
            //绑定房号集合
            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            //给自动补齐控件加载绑定的数据
            //listHouseCode是查询房号表out_house所有的房号集合
            IAutoCompleteDataProvider dataProviderHouseCode = new SimpleStaticDataProvider(Gloabal.listHouseCode);
            // The same list serves as the box's items and as the source for suggestions while
            // typing.
            txtHouseCode.AutoCompleteManager.DataProvider = dataProviderHouseCode;
            txtHouseCode.AutoCompleteManager.AutoAppend = true;


            // The view model is created after the controls exist and is then set as DataContext,
            // so the bindings resolve against it.
            _View = new VMMeterDetail();
            //绑定数据
            this.DataContext = _View;
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            //开始日期为空
            if (_View.dtmBeginDate == null)
            {
                // The begin date is checked first, so when both dates are missing only this
                // warning appears. Either missing date returns before Refresh runs.
                MessageBox.Show("请选择数据开始月份", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            //结束日期为空
            else if (_View.dtmEndDate == null)
            {
                MessageBox.Show("请选择数据结束月份", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            //查询数据
            _View.Refresh();
        }
        /// <summary>
        /// 导出excel
        /// </summary>
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            //判断当前数据是否存在
            if (_View.listViewMeterQuery == null || _View.listViewMeterQuery.Count() == 0)
            {
                // A null list and an empty one are treated alike: both show this message and
                // return without calling ExportExcel.
                MessageBox.Show("没有数据可以导出，请尝试先进行查询操作", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            //开始执行数据导出操作
            _View.ExportExcel();
        }
    }
}
