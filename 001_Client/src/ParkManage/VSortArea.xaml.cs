/*
 * A dialog that reorders the parking areas through VMSortArea. Each move button only forwards to
 * the view model, which holds the order in memory. OK saves that order and closes with true;
 * Cancel closes without saving.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ParkManage.Views;
using Client.Utility;

namespace Client.ParkManage
{
    /// <summary>
    /// VSortArea.xaml 的交互逻辑 (as VSortBuilding, for the parking areas)
    /// </summary>
    public partial class VSortArea : Window
    {
        private VMSortArea _View;
        public VSortArea()
        {
            InitializeComponent();
            _View = new VMSortArea();
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The busy cursor covers the server call made by Save.
            UiServices.SetBusyState();
            _View.Save();
            // Set after Save, so the caller sees true only once the order has been saved.
            this.DialogResult = true;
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
            this.Close();
        }

        private void btnMoveTop_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveTop();
        }

        private void btnMoveBottom_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveBottom();
        }
    }
}
