/*
 * A read-only window that lists one client's uncharged items. The constructor passes the client
 * ID, the date range and the ignore flag unchanged to VMUnchargedDetail, which the XAML binds to.
 * OK only closes the window.
 */
using System;
using System.Windows;
using Client.CommonForm.Views;

namespace Client.CommonForm
{
    /// <summary>
    /// VUnchargedDetail.xaml 的交互逻辑：one client's uncharged items for a date range (read-only)
    /// </summary>
    public partial class VUnchargedDetail : Window
    {
        VMUnchargedDetail _View;

        public VUnchargedDetail(int intClientID, DateTime dtmStartDate, DateTime dtmEndDate, bool blnIgnoreUnchargeDate)
        {
            InitializeComponent();

            _View = new VMUnchargedDetail(intClientID, dtmStartDate, dtmEndDate, blnIgnoreUnchargeDate);
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
