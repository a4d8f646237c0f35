/*
 * Code-behind for a WPF window that reorders clients by binding a VMSortClient view model and
 * forwarding each button click to it. Moving runs its checks in order: a parsable target number,
 * at least one selected item, a target between 1 and the list count, and a target that is not
 * itself selected. Only after all four pass is MoveSelectedTo called. OK asks for confirmation,
 * saves, and sets DialogResult to true, which closes a window opened with ShowDialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;
using Client.Utility;


namespace Client.ClientManage
{
    public partial class VSortClient : Window
    {
        private Client.ClientManage.Views.VMSortClient _View; 
        
        public VSortClient()
        {
            InitializeComponent();
            _View = new Views.VMSortClient();
            this.DataContext = _View;
            this.Activate();
        }

        private void btnMoveTo_Click(object sender, RoutedEventArgs e)
        {
            int intNewSortNo; 
            if (!int.TryParse(txtNewSortNo.Text, out intNewSortNo))
            {
                MessageBox.Show("请输入要移动到的新的位置号", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (_View.listClient.Count(c => c.blnSelected) == 0)
            {
                MessageBox.Show("请选择要移动的项", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Valid targets run from 1 to the list count. With 5 clients, 0 and 6 are rejected and
            // 1 through 5 pass.
            if (intNewSortNo < 1 || intNewSortNo > _View.listClient.Count)
            {
                MessageBox.Show("位置号必须在1到" + _View.listClient.Count + "之间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Single throws unless exactly one client carries this intSortNo, so sort numbers must
            // be unique and cover the checked range. With 5 clients and target 3, the client
            // numbered 3 must not be among the selected ones.
            if(_View.listClient.Single(c => c.intSortNo == intNewSortNo).blnSelected)
            {
                MessageBox.Show("不能移动到选中项的位置", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            _View.MoveSelectedTo(intNewSortNo);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确实要排序吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }

            UiServices.SetBusyState();
            _View.Save();
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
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
