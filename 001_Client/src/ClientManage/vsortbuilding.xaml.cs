/*
 * Code-behind for a sort dialog that binds its controls to a VMSortBuilding instance and forwards
 * each button click to it: four buttons move the selection, OK saves and closes with a true
 * result, and Cancel closes without saving.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;
using Client.Utility;

namespace Client.ClientManage
{
    /// <summary>
    /// VSortBuilding.xaml 的交互逻辑
    /// </summary>
    public partial class VSortBuilding : Window
    {
        private VMSortBuilding _View;
        public VSortBuilding()
        {
            InitializeComponent();
            // The view model is created once and kept in _View, so the click handlers act on the
            // same object the bindings show.
            _View = new VMSortBuilding();
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            _View.Save();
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
