/*
 * A dialog that binds to a new VMAdjustSettingDetail and keeps its OK button usable only while no
 * binding validation error is open. On OK it requires at least one selected building and a
 * confirmation before it calls the view model's Save, reports completion and closes with a true
 * result.
 */
using System.Windows;
using System.Windows.Controls;
using Client.AdminTools.Views;
using Client.Utility;

namespace Client.AdminTools
{
    /// <summary>
    /// 调整收费标准：moves the clients of the chosen buildings from one charge standard to another from a day on.
    /// </summary>
    public partial class VAdjustSettingDetail : Window
    {
        private VMAdjustSettingDetail _View;
        /// <summary>
        /// This counts the validation errors open on the form: Added raises it, Removed lowers it,
        /// and OK is enabled when it is back at 0.
        /// </summary>
        private int _intErrorCount = 0;

        public VAdjustSettingDetail()
        {
            InitializeComponent();
            _View = new VMAdjustSettingDetail();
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
            // The server changes nothing for no buildings.
            if (_View.SelectedBuildingIDs == null || _View.SelectedBuildingIDs.Count == 0)
            {
                MessageBox.Show("请选择楼宇", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Any answer other than OK, including closing the box, leaves the window open and
            // unchanged.
            if (MessageBox.Show("确认要调整收费标准吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            UiServices.SetBusyState();
            // Save runs only after both checks above have passed.
            _View.Save();
            MessageBox.Show("调整完成");
            // Setting DialogResult closes the window and makes the caller's ShowDialog return
            // true.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
