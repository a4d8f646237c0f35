/*
 * A dialog for reordering park users. It binds a VMSortParkUser and routes each button to it:
 * moving the selected items to a typed position, selection helpers, and a confirmed save that ends
 * the dialog with a true result.
 */
using System.Windows;
using System.Windows.Controls;
using Model;
using System.Linq;
using Client.ParkManage.Views;
using Client.Utility;

namespace Client.ParkManage
{
    public partial class VSortParkUser : Window
    {
        VMSortParkUser _View;
        public VSortParkUser()
        {
            InitializeComponent();
            _View = new VMSortParkUser();
            this.DataContext = _View;
            this.Activate();
        }


        private void btnMoveTo_Click(object sender, RoutedEventArgs e)
        {
            int intNewSortNo;
            // Non-numeric input is rejected before any other check runs.
            if (!int.TryParse(txtNewSortNo.Text, out intNewSortNo))
            {
                MessageBox.Show("请输入要移动到的新的位置号", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (_View.listParkUser.Count(c=>c.blnSelected)==0)
            {
                MessageBox.Show("请选择要移动的项", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Positions are 1-based: with 5 entries, only 1 through 5 are accepted.
            if (intNewSortNo<1 || intNewSortNo>_View.listParkUser.Count)
            {
                MessageBox.Show("位置号必须在1到" + _View.listParkUser.Count + "之间", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            
            // Single expects exactly one entry per sort number. The target must not itself be
            // selected, because the selected items are the ones being moved.
            ViewSortParkUser objViewSortParkUser = _View.listParkUser.Single(c => c.intSortNo == intNewSortNo);
            if (objViewSortParkUser.blnSelected)
            {
                MessageBox.Show("不能移动到选中项的位置", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.MoveSelectedTo(intNewSortNo);
        }
        

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Only OK continues. The busy state is set before Save, and setting DialogResult
            // closes a window opened with ShowDialog.
            if (MessageBox.Show("确实要排序吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                UiServices.SetBusyState(); 
                _View.Save();
                this.DialogResult = true; 
                
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting a result.
            this.Close();
        }

        private void btnContinuous_Click(object sender, RoutedEventArgs e)
        {
            _View.SetContinuous();
        }

        private void btnUnSelected_Click(object sender, RoutedEventArgs e)
        {
            _View.UnSelected();
        }
    }
}
