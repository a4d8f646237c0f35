/*
 * Dialog for reordering the estates. The four move buttons pass the request to the view model,
 * which holds the list and its order. Only OK calls Save before closing with DialogResult true;
 * Cancel just closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ApartmentManage.Views;

namespace Client.ApartmentManage
{
    /// <summary>
    /// 小区排序
    /// </summary>
    public partial class VApartmentSort : Window
    {
        #region VARIABLE
        private VMApartmentSort _View;
        #endregion

        #region CONSTRUCTOR

        public VApartmentSort()
        {
            InitializeComponent();

            _View = new VMApartmentSort();
            this.DataContext = _View;
            Activate();
        }
        #endregion

        #region EVENT

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Save runs first, so if it throws, DialogResult is never set to true and the dialog
            // stays open.
            _View.Save();
            DialogResult = true;
        }

        private void btnMoveup_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveUp();
        }

        private void btnMovedown_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveDown();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnMoveTop_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveTop();
        }

        private void btnMoveBottom_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveBottom();
        }



        #endregion
    }



}
