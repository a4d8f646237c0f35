/*
 * Hosts the amount summary grouped by audit code, with a VMMoneyByAuditCode view model as
 * DataContext. The query handler sets a busy state and then calls Refresh. The export handler
 * calls ExportExcel only when the model's list holds rows. A per-row button opens a modal detail
 * window for the code stored in that button's Tag.
 */
using System.Windows.Controls;
using System.Windows;
using Client.CurrentReport.Views;
using Client.Utility;
namespace Client.CurrentReport
{
    /// <summary>
    /// 金额一览表CS类
    /// </summary>
    public partial class VMoneyByAuditCode : UserControl
    {
        /// <summary>
        /// Created once in the constructor and used by every handler, so it is never null after
        /// construction.
        /// </summary>
        VMMoneyByAuditCode _View = null;
        /// <summary>
        /// 构造函数，对数据进行检索
        /// </summary>
        public VMoneyByAuditCode()
        {
            this.InitializeComponent();
            // Built after InitializeComponent and then assigned as DataContext, so the bindings of
            // the already-created controls resolve to it.
            _View = new VMMoneyByAuditCode();
            this.DataContext = _View;
        }
        #region 下面的方法没有使用命令方式
        //选择收费项目时，查看明细按钮点击事件
        private void btnViewCodeDetail(object sender, RoutedEventArgs e)
        {
            //获取当前按钮实例
            Button btn = sender as Button;
            //获取Button按钮的Tag标记
            string acccode = btn.Tag.ToString();
            //创建窗口类 传递费项代码
            VMoneyByAuditCode_Detail wndCodeDetail = new VMoneyByAuditCode_Detail(acccode);
            //显示窗口
            wndCodeDetail.ShowDialog();
        }
        #endregion

        /// <summary>
        /// 查询，点击事件
        /// </summary>
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            //提示用户稍等片刻，数据正在加载
            UiServices.SetBusyState();
            //刷新数据
            _View.Refresh();
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            //判断当前数据是否存在
            if (_View.listViewMoneyByAuditCode == null || _View.listViewMoneyByAuditCode.Count == 0)
            {
                // The list's Count property is read directly here, and a null list or zero rows
                // both stop before ExportExcel.
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            //开始执行数据导出操作
            _View.ExportExcel();
        }
    }
}
