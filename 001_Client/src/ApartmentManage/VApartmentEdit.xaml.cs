/*
 * Edit dialog for one estate's information. The view model is built for the given ID and bound as
 * DataContext, and OK saves through it, then closes with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ApartmentManage.Views;

namespace Client.ApartmentManage
{
    /// <summary>
    /// 小区信息编辑
    /// </summary>
    public partial class VApartmentEdit : Window
    {
        #region VARIABLE
        private int _intErrorCount = 0;
        private VMApartmentEdit _View;
        #endregion

        #region CONSTRUCTOR

        public VApartmentEdit(int intApartmentInfoID)
        {
            InitializeComponent();

            _View = new VMApartmentEdit(intApartmentInfoID);
            this.DataContext = _View;
            Activate();
        }
        #endregion
        #region EVENT

        /// <summary>
        /// Counts Added and Removed events rather than tracking each error. For example, two errors
        /// added and one removed leave a count of 1, so OK stays disabled until the count is back
        /// to 0.
        /// </summary>
        private void Validation_Error(object sender, System.Windows.Controls.ValidationErrorEventArgs e)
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
            _View.Save();
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion
    }

}
