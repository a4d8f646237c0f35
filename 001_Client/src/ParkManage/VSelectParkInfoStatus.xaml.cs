/*
 * Dialog for choosing one or more parking-space statuses from the view model's checkbox list. OK
 * closes with true only when at least one status is checked, and the caller then reads the choice
 * through the public _View.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.ParkManage.Views;
namespace Client.ParkManage
{
    public partial class VSelectParkInfoStatus : Window
    {
        public VMSelectParkInfoStatus _View;
        public VSelectParkInfoStatus()
        {
            InitializeComponent();
            _View = new VMSelectParkInfoStatus();
            this.DataContext = _View;
            this.Activate();
        }


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            //b. 需要先进行计数,如果一个没有选择
            if (_View.listParkInfoStatus.Count(c=>c.blnIsChecked) ==0)
            {
                // With nothing checked the dialog stays open, so a true result always comes with
                // at least one status.
                MessageBox.Show("请选择车位状态", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog then returns false and the caller should ignore _View.
            this.Close();
        }
    }
}
