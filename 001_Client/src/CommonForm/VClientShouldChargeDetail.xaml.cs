using System;
using System.Windows;
using System.Windows.Controls;

using Model;
using Client.Utility;
using Client.CommonForm.Views;
namespace Client.CommonForm
{
    /// <summary>
    /// 客户账务 -> 应收未收 -> 右键菜单：查看原单
    /// </summary>
    public partial class VClientShouldChargeDetail : Window
    {
        /// <summary>
        /// 客户明细列表并统计
        /// </summary>
        /// <param name="dtmStartDate">付费开始时间</param>
        /// <param name="dtmEndDate">付费结束时间</param>
        /// <param name="dtmOperateEndDate">操作结束时间</param>
        /// <param name="intClientID">客户ID</param>
        public VClientShouldChargeDetail(DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, int intClientID)
        {
            // The dates and the tenant ID are not used; the window only builds its layout.
            InitializeComponent();
        }
    }
}
