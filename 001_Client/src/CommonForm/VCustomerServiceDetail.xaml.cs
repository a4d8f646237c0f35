/*
 * A window for one customer service record: the ID passed in builds a VMCustomerServiceDetail,
 * which becomes the data context, and the OK button only closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using Client.CommonForm.Views;

namespace Client.CommonForm
{
    /// <summary>
    /// VCustomerServiceDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VCustomerServiceDetail : Window
    {
        private VMCustomerServiceDetail _View;
        public VCustomerServiceDetail(int intCustomerServiceID)
        {
            InitializeComponent();
            _View = new VMCustomerServiceDetail(intCustomerServiceID);            
            this.DataContext = _View;                       
            this.Activate();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
