/*
 * Dialog that edits one charge setting through a view model loaded by its ID. It checks the
 * entered values in a fixed order and saves only when every check passes. The first failing check
 * shows a warning and leaves the dialog open. Binding validation errors reported to
 * Validation_Error separately keep OK disabled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ChargeSettingManage.Views;

namespace Client.ChargeSettingManage
{
    /// <summary>
    /// VEditChargeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VEditChargeSetting : Window
    {
        private VMEditChargeSetting _View;

        private int _intErrorCount = 0;

        public VEditChargeSetting(int intChargeSettingID)
        {
            this.InitializeComponent();

            _View = new VMEditChargeSetting(intChargeSettingID);
            this.DataContext = _View;

            this.Activate();
        }



        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (_View.EditedChargeSetting.intWasteWay == 2)
            {
                // This bound applies only when intWasteWay is 2. decWaste must then lie
                // between 0 and 1 inclusive, so 0.05 passes and 5 fails.
                if (_View.EditedChargeSetting.decWaste < 0 || _View.EditedChargeSetting.decWaste > 1)
                {
                    MessageBox.Show("损耗比例必须在0-1之间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    txtWastePercent.Focus();
                    return;
                }
            }

            // Rejects names that contain a dot, a space, a backslash or a full-width parenthesis
            // before asking the view model whether the name is already taken.
            if (_View.EditedChargeSetting.strChargeName.Contains(".")|| _View.EditedChargeSetting.strChargeName.Contains(" ")|| _View.EditedChargeSetting.strChargeName.Contains("\\")|| _View.EditedChargeSetting.strChargeName.Contains("（") ||
                _View.EditedChargeSetting.strChargeName.Contains("）"))
             {
                    MessageBox.Show("此收费项目名称不能包含特殊字符（小数点,空格，斜杠\\，中文括号）,请重新输入", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
             }

            else if (_View.IsChargeSettingNameExist())
            {
                MessageBox.Show("收费名称已存在","" , MessageBoxButton.OK, MessageBoxImage.Hand);

            }
            else if (_View.EditedChargeSetting.decTaxRate < 0 || _View.EditedChargeSetting.decTaxRate > 1)
            {
                // Like the waste ratio, the tax rate must lie between 0 and 1 inclusive.
                MessageBox.Show("税率必须在0-1之间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                txtTaxRate.Focus();
            }
            else
            {
                // Save runs before DialogResult is set, so the caller sees true only after saving.
                _View.Save();
                this.DialogResult = true;
                Close();
            }
        }
        
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // The count goes up for each added error and down for each removed one, so OK is
            // enabled again only once every reported error has cleared.
            if (e.Action == ValidationErrorEventAction.Added)
                this._intErrorCount++;
            else if (e.Action == ValidationErrorEventAction.Removed)
                this._intErrorCount--;

            this.btnOK.IsEnabled = this._intErrorCount == 0;
        }
    }
}
