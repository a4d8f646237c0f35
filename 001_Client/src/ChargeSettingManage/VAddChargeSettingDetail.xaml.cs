/*
 * Dialog for adding details to one charge setting. On OK it validates the input for the checked
 * money-type radio button and encodes the mode in decMoney: -1 standard, -3 per client, -2
 * formula, or a positive specified amount. It clears the fields that mode does not use and checks
 * the charge period. It then saves through the view model and either resets for another entry or
 * closes. blnAddedData lets the opener see that at least one save happened.
 */
using Client.ChargeSettingManage.Views;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Client.ChargeSettingManage
{
    /// <summary>
    /// VAddChargeSettingDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VAddChargeSettingDetail : Window
    {
        public VMAddChargeSettingDetail _View;
        /// <summary>
        /// Set before the first Save and never cleared, so it stays true even if later entries in
        /// the same window are abandoned.
        /// </summary>
        public bool blnAddedData = false;

        public VAddChargeSettingDetail(int intChargeSettingID)
        {
            InitializeComponent();

            _View = new VMAddChargeSettingDetail(intChargeSettingID);
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Unit price and count type are required only for UnitCost settings in standard mode.
            // Other charge types can save standard mode without them.
            if (_View.EntityChargeSetting.intChargeType == (int)Model.Enum.ChargeType.UnitCost)
            {
                if (rbMoneyType_Standard.IsChecked == true)
                {
                    //单位单价计费
                    if (_View.AddedSettingDetail.decUnitPrice == null)
                    {
                        MessageBox.Show("请输入单价", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        txtUnitPrice.Focus();
                        return;
                    }

                    if (_View.AddedSettingDetail.intCountType == null)
                    {
                        MessageBox.Show("请选择计量方式", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        cbCountType.Focus();
                        return;
                    }
                }
            }

            decimal decValue;
            if (rbMoneyType_Standard.IsChecked == true)
            {
                // -1 marks standard mode, and the unit price and count type entered in the form
                // are kept.
                _View.AddedSettingDetail.decMoney = -1;
            }
            else if (rbMoneyType_Perclient.IsChecked == true)
            {
                // Per-client mode does not use unit price or count type, so both are cleared
                // before saving.
                _View.AddedSettingDetail.decUnitPrice = null;
                _View.AddedSettingDetail.intCountType = null;
                _View.AddedSettingDetail.decMoney = -3; //人数计费
            }
            else if (rbMoneyType_Specify.IsChecked == true)
            {
                //指定金额
                if (!decimal.TryParse(txtSpecifyMoney.Text, out decValue))
                {
                    MessageBox.Show("请选择输入指定金额", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    txtSpecifyMoney.Focus();
                    return;
                }
                // A specified amount must be positive: 0 and the negative values are mode markers.
                if (decValue <= 0)
                {
                    MessageBox.Show("指定金额必须为正数", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    txtSpecifyMoney.Focus();
                    return;
                }

                _View.AddedSettingDetail.decMoney = decValue;
                _View.AddedSettingDetail.decUnitPrice = null;
                _View.AddedSettingDetail.intCountType = null;
            }
            else
            {
                // This branch is reached when none of the other three buttons is checked. The
                // formula text is filled in by rbMoneyType_Formula_Click.
                if (string.IsNullOrEmpty(_View.AddedSettingDetail.strFormulaSrc))
                {
                    MessageBox.Show("请输入自定义公式内容", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                _View.AddedSettingDetail.decMoney = -2; //自定义公式
            }

            // The period is required only when the view model shows the period controls and the
            // mode is not per-client. For example, specified mode with the period visible and no
            // interval chosen stops here.
            if (_View.PeriodVisibility == Visibility.Visible && rbMoneyType_Perclient.IsChecked == false && _View.AddedSettingDetail.intIntervalMonth == null)
            {
                MessageBox.Show("请选择收费周期", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                cbIntervalMonth.Focus();
                return;
            }

            blnAddedData = true;
            _View.Save();
            if (MessageBox.Show("收费标准添加成功，是否继续添加", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Yes keeps the window open and resets the view model for the next detail; No
                // closes the window.
                _View.Reset();
            }
            else
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void rbMoneyType_Formula_Click(object sender, RoutedEventArgs e)
        {
            VFormulaMain f = new VFormulaMain();
            // Existing formula text is preloaded into the formula dialog. Cancelling that dialog
            // leaves the stored formula unchanged.
            if (!string.IsNullOrEmpty(_View.AddedSettingDetail.strFormulaSrc))
            {
                f.txtFormulacontent.Text = _View.AddedSettingDetail.strFormulaSrc;
            }
            if (f.ShowDialog() == true)
            {
                _View.AddedSettingDetail.strFormulaSrc = f.txtFormulacontent.Text;
            }
        }
    }
}
