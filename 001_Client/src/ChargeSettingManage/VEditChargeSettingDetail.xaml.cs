/*
 * Dialog that edits one charge setting detail through a view model loaded by its ID. On OK it
 * reads which money-type radio button is checked and checks the inputs that mode needs. It then
 * writes a mode-specific value into decMoney and clears the fields that mode does not use. Last,
 * it requires a charge period where the period field is shown, and only then saves. The formula
 * for the formula mode is entered in a separate VFormulaMain dialog.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ChargeSettingManage.Views;
using Model;

namespace Client.ChargeSettingManage
{
    /// <summary>
    /// VEditChargeSettingDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VEditChargeSettingDetail : Window
    {
        public VMEditChargeSettingDetail _View;

        public VEditChargeSettingDetail(int intChargeSettingDetailID)
        {
            this.InitializeComponent();

            _View = new VMEditChargeSettingDetail(intChargeSettingDetailID);
            this.DataContext = _View;

            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            decimal decCount;
            if (rbMoneyType_Standard.IsChecked == true)//标准金额
            {
                // Unit price and counting method are required only when the parent setting's
                // intChargeType is 1; other charge types can save standard mode without them.
                if(_View.ParentEntityChargeSetting.intChargeType == 1)
                {
                    if(!_View.EditedSettingDetail.decUnitPrice.HasValue)
                    {
                        MessageBox.Show("请输入单价", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                        txtUnitPrice.Focus();
                        return;
                    }
                    if(!_View.EditedSettingDetail.intCountType.HasValue)
                    {
                        MessageBox.Show("请选择计量方式", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                        cbCountType.Focus();
                        return;
                    }
                }
                // Standard mode stores -1 in decMoney, per-client mode stores -3 and formula mode
                // stores -2, so only the specified-amount mode keeps an actual amount there.
                _View.EditedSettingDetail.decMoney = -1;
            }
            else if (rbMoneyType_Perclient.IsChecked == true)//按客户
            {
                // Per-client mode clears unit price and counting method, so the saved detail
                // carries no values from standard mode.
                _View.EditedSettingDetail.decUnitPrice = null;
                
                _View.EditedSettingDetail.intCountType = null;
                _View.EditedSettingDetail.decMoney = -3;
            }
            else if (rbMoneyType_Specify.IsChecked == true)//指定金额
            {
                // Text such as 12.5 is saved as 12.5; text that does not parse, or any value of 0
                // or below, stops the save.
                if(!decimal.TryParse(txtSpecifyMoney.Text, out decCount))
                {
                    MessageBox.Show("请选择输入指定金额", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    txtSpecifyMoney.Focus();
                    return;
                }
                if(decCount <= 0)
                {
                    MessageBox.Show("指定金额必须为正数", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    txtSpecifyMoney.Focus();
                    return;
                }
                _View.EditedSettingDetail.decMoney = decCount;
                _View.EditedSettingDetail.decUnitPrice = null;
                _View.EditedSettingDetail.intCountType = null;
            }
            else//自定义公式
            {
                // This branch runs when none of the other radio buttons is checked, and it needs a
                // formula already filled in through rbMoneyType_Formula_Click.
                if (string.IsNullOrEmpty(_View.EditedSettingDetail.strFormulaSrc))
                {
                    MessageBox.Show("请输入自定义公式内容", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                _View.EditedSettingDetail.decMoney = -2;
            }
            // The period is required only while the period field is visible and per-client is not
            // chosen; if it is missing, the changes already made to the edited detail stay in
            // place but are not saved.
            if (_View.PeriodVisibility == Visibility.Visible && rbMoneyType_Perclient.IsChecked == false && _View.EditedSettingDetail.intIntervalMonth == null)
            {
                MessageBox.Show("请选择收费周期", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                cbIntervalMonth.Focus();
            }
            else
            {
                _View.Save();
                this.DialogResult = true;
                Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void rbMoneyType_Formula_Click(object sender, RoutedEventArgs e)
        {
            VFormulaMain objVFormulaMain = new VFormulaMain();
            // An existing formula is loaded into the formula dialog for editing, and the edited
            // text is copied back only when that dialog returns true, so cancelling keeps the old
            // formula.
            if (!string.IsNullOrEmpty(_View.EditedSettingDetail.strFormulaSrc))
            {
                objVFormulaMain.txtFormulacontent.Text = _View.EditedSettingDetail.strFormulaSrc;
            }
            bool? blnResultMain = objVFormulaMain.ShowDialog();
            if (blnResultMain == true)
            {
                _View.EditedSettingDetail.strFormulaSrc = objVFormulaMain.txtFormulacontent.Text;
            }
        }
    }
}
