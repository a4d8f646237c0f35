/*
 * Dialog that edits one uncharge record through a VMEditUnCharge set as its DataContext. It counts
 * binding validation errors so OK is enabled only while none remain, then checks that a charge
 * setting and both dates are set before saving through the view model and closing with
 * DialogResult true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Model;

using Model;
using Client.Autopay;
using Client.Autopay.Views;


using Client.UnCharge.Views;
namespace Client.UnCharge
{
    public partial class VEditUnCharge : Window
    {
        /// <summary>
        /// Goes up on each Added validation event and down on each Removed one; OK stays disabled
        /// while it is above zero.
        /// </summary>
        int _intErrorCount = 0;

		public Client.UnCharge.Views.VMEditUnCharge _View;

        public VEditUnCharge(int intUnChargeID)
        {
            InitializeComponent();
            _View = new Views.VMEditUnCharge(intUnChargeID);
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
            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (_View.SelectedChargeSetting==null)
            {
                MessageBox.Show("请选择收费项目","", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!_View.EditUnCharge.dtmStartDate.HasValue)
            {
                MessageBox.Show("请选择开始时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!_View.EditUnCharge.dtmEndDate.HasValue)
            {
                MessageBox.Show("请选择结束时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Save runs only after all three checks pass; Cancel closes without saving.
            _View.Save();
            this.DialogResult = true;
            
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
