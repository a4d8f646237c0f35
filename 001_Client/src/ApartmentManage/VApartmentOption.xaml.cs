/*
 * A dialog bound to a new VMApartmentOption, which loads the compound's settings when it is
 * constructed. OK writes them back through Save and closes with a true result. Any open binding
 * validation error disables OK.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ApartmentManage.Views;

namespace Client.ApartmentManage
{
    /// <summary>
    /// 小区选项：the current compound's settings.
    /// </summary>
    public partial class VApartmentOption : Window
    {
        private VMApartmentOption _View;
        /// <summary>
        /// Open validation errors, counted up and down by Validation_Error.
        /// </summary>
        private int _intErrorCount = 0;

        public VApartmentOption()
        {
            InitializeComponent();
            _View = new VMApartmentOption();
            this.DataContext = _View;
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

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Save sets the money decimals and the change option on Gloabal, and sends the three
            // other settings to the server.
            _View.Save();
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
