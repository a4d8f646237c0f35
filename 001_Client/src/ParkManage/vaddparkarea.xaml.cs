/*
 * Runs a WPF dialog that adds a park area through a VMAddParkArea view model set as its data
 * context. Bound fields report validation errors to Validation_Error, which keeps a running count,
 * and OK is enabled only while that count is zero. On OK the new name is checked against the
 * loaded area list, and a parent area is taken from the selection when that option is chosen. Only
 * then does the dialog insert and close with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Client.ParkManage.Views;
using Model;

namespace Client.ParkManage
{
	public partial class VAddParkArea : Window
	{
		private VMAddParkArea _View;
        /// <summary>
        /// Number of validation errors currently reported by bound fields; zero means the input is
        /// valid.
        /// </summary>
        private int _intErrorCount = 0;

        public VAddParkArea()
        {
            this.InitializeComponent();

            _View = new VMAddParkArea();
            this.DataContext = _View;
            // Re-evaluates OK after any property change on the area being added, using the current
            // error count.
            _View.AddedParkArea.PropertyChanged += (sender, e) =>
            {
                btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
            };

            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // A name matching any area already in the loaded list stops the insert before anything
            // is written.
            if (_View.listParkArea.Exists(c =>c.strAreaName == _View.AddedParkArea.strAreaName))
            {
                MessageBox.Show("已存在此名称的区域，请修改区域名称", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            if (rbAddToSpecify.IsChecked == true)
            {
                if (_View.SelectedParkArea == null)
                {
                    MessageBox.Show("请选择指定区域", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The parent is only assigned in specify mode; otherwise intParentAreaID keeps
                // whatever value it already had.
                _View.AddedParkArea.intParentAreaID = _View.SelectedParkArea.intParkAreaID;
            }
            _View.Insert();
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                // Added and Removed arrive in pairs per error, e.g. two added and one removed
                // leaves 1, so OK stays disabled.
                _intErrorCount++;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                _intErrorCount--;
            }
            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
        }
	}
}
