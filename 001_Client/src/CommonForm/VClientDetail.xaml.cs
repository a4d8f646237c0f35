/*
 * Window showing one client's details. It builds a VMClientDetail for the given ID and binds it as
 * the DataContext, and OK simply closes it.
 */
using Client.CommonForm.Views;
using System.Windows;
using System.Windows.Controls;

namespace Client.CommonForm
{
    /// <summary>
    /// VClientDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VClientDetail : Window
    {
        VMClientDetail _View;

        public VClientDetail(int intClientID)
        {
            InitializeComponent();

            // The view model loads the client in its constructor, so the data is fetched before
            // the window is shown.
            _View = new VMClientDetail(intClientID);
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
