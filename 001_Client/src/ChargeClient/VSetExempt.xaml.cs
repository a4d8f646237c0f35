using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ChargeClient.Views;

namespace Client.ChargeClient
{
    /// <summary>
    /// 优惠 (费用减免): the exempt amount of each given charge item, and the reason, which is required.
    /// </summary>
    public partial class VSetExempt : Window
    {
        /// <summary>
        /// The caller reads the amounts (listViewSetExempt, keyed by intSetExemptID = intChargeItemID) and
        /// strExemptMemo after a true result.
        /// </summary>
        public VMSetExempt _View;

        private int _intErrorCount = 0;

        public VSetExempt(List<ViewChargeItemExt> listViewChargeItem, string strExemptMemo)
        {
            InitializeComponent();
            _View = new VMSetExempt(listViewChargeItem);
            // The reason of an earlier exemption in the same charge is offered again.
            _View.strExemptMemo = strExemptMemo;
            this.DataContext = _View;
            this.Activate();
        }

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
            btnOK.IsEnabled = _intErrorCount == 0;
        }

        /// <summary>
        /// 全部优惠 of one row
        /// </summary>
        private void chkExemptAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            _View.ExemptAll(int.Parse(checkBox.Tag.ToString()), checkBox.IsChecked == true);
        }

        /// <summary>
        /// 全部优惠 of every row
        /// </summary>
        private void chkCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            _View.CheckAll(checkBox.IsChecked == true);
        }

        /// <summary>
        /// 按折扣优惠: the ratio (0..1) is the part waived.
        /// </summary>
        private void btnDiscount_Click(object sender, RoutedEventArgs e)
        {
            VSetDiscount objVSetDiscount = new VSetDiscount();
            if (objVSetDiscount.ShowDialog() == true)
            {
                _View.SetDiscount(decimal.Parse(objVSetDiscount.txtDiscount.Text));
            }
        }

        /// <summary>
        /// The reason is required and no row may waive more than its money and late fee.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            List<System.ComponentModel.DataAnnotations.ValidationResult> listResult = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            bool blnValid = System.ComponentModel.DataAnnotations.Validator.TryValidateObject(_View, new System.ComponentModel.DataAnnotations.ValidationContext(_View, null, null), listResult, true);
            foreach (ViewSetExempt objRow in _View.listViewSetExempt)
            {
                blnValid = System.ComponentModel.DataAnnotations.Validator.TryValidateObject(objRow, new System.ComponentModel.DataAnnotations.ValidationContext(objRow, null, null), listResult, true) && blnValid;
            }
            if (!blnValid)
            {
                MessageBox.Show(listResult.First().ErrorMessage, "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
