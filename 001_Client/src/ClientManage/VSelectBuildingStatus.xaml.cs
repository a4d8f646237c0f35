/*
 * Dialog for picking a building status: it binds to a new VMSelectBuildingStatus, and OK closes
 * with a true result only when at least one status in the list is marked selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;
using Model;


namespace Client.ClientManage
{
    /// <summary>
    /// VSelectBuildingStatus.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectBuildingStatus : Window
    {
        public VMSelectBuildingStatus _View;

        public VSelectBuildingStatus()
        {
            InitializeComponent();

            _View = new VMSelectBuildingStatus();
            this.DataContext = _View;

            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation needs a chosen status; the caller reads the choice from the IsSelected
            // flags in _View.listBuildingStatus.
            if (_View.listBuildingStatus.Count(c => c.IsSelected) == 0)
            {
                // The window stays open so the user can pick a status and confirm again.
                MessageBox.Show("请选择入住状态","",MessageBoxButton.OK,MessageBoxImage.Error);
            }
            else
                this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes with DialogResult unset, so ShowDialog returns false.
            this.Close();
        }
    }
}
