/*
 * Dialog window for creating a new charge setting. It binds to a VMAddChargeSetting, counts
 * binding validation errors and enables OK only while there are none. On OK it checks the name's
 * characters and uniqueness, inserts the setting, then opens a detail dialog for the new ID before
 * closing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ChargeSettingManage.Views;

namespace Client.ChargeSettingManage
{
    /// <summary>
    /// VAddChargeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VAddChargeSetting : Window
    {
        VMAddChargeSetting _View;
        /// <summary>
        /// Becomes true only after Insert succeeds, so a caller can tell whether a setting was
        /// created.
        /// </summary>
        public bool blnAdded = false;

        public VAddChargeSetting()
        {
            InitializeComponent();
            _View = new VMAddChargeSetting();
            this.DataContext = _View;
            this.Activate();
        }

        //验证错误计数
        private int _intErrorCount = 0;
        /// <summary>
        /// Added increments and Removed decrements the count. For example, two invalid fields give
        /// 2, and fixing one leaves 1, so OK stays disabled until it reaches 0.
        /// </summary>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _intErrorCount++;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                _intErrorCount--;
            }
            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {

            // Rejects names containing a dot, a space, a backslash or full-width parentheses.
            // ASCII parentheses are not checked.
            if (txtChargeSettingName.Text.Contains(".") || txtChargeSettingName.Text.Contains(" ") || txtChargeSettingName.Text.Contains(@"\") || txtChargeSettingName.Text.Contains(@"（") || txtChargeSettingName.Text.Contains(@"）"))
            {
                MessageBox.Show("此收费项目名称不能包含特殊字符（小数点,空格，斜杠\\，中文括号）,请重新输入", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The uniqueness check runs before Insert, so a duplicate name never reaches the store
            // from this path.
            if (_View.IsChargeSettingNameExist(txtChargeSettingName.Text))
            {
                MessageBox.Show("此收费项目名称已存在，请重新输入", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                txtChargeSettingName.Focus();
                return;
            }
            // Insert returns the new setting's ID, which the detail window needs to attach its
            // standards.
            int intSettingID = _View.Insert();
            blnAdded = true;
            MessageBox.Show("收费项目添加成功，请添加一个或多个收费标准", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            VAddChargeSettingDetail _frmDetail = new VAddChargeSettingDetail(intSettingID);
            // Hiding first keeps this window out of view. ShowDialog then blocks until the detail
            // window closes, and only after that is this window closed.
            this.Hide();
            _frmDetail.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Closes without inserting, leaving blnAdded false.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
