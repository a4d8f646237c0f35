/*
 * Dialog for editing one charge item. The given item is wrapped in a view model bound as
 * DataContext, and OK closes with DialogResult true only when both the start and end dates are
 * filled in.
 */
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.ChargeClient.Views;
using Client.ChargeSettingManage.Views;
using System.Windows.Media.Animation;

namespace Client.ChargeClient
{
    /// <summary>
    /// 编辑收费项目
    /// </summary>
    public partial class VEditChargeItem : Window
    {
        #region VARIABLE
        /// <summary>
        /// Public, so the code that opens the dialog can read _View.ViewChargeItem after it closes.
        /// </summary>
        public VMEditChargeItem _View;
        #endregion
        #region CONSTRUCTOR

        public VEditChargeItem(ViewChargeItem objViewChargeItem)
        {
            InitializeComponent();

            _View = new VMEditChargeItem(objViewChargeItem);
            this.DataContext = _View;
        }
        #endregion
        #region EVENT

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!_View.ViewChargeItem.dtmStartDate.HasValue)
            {
                MessageBox.Show("请输入开始时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!_View.ViewChargeItem.dtmEndDate.HasValue)
            {
                MessageBox.Show("请输入结束时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Only the presence of the dates is checked here; an end date before the start date is
            // not rejected.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion
    }



}
