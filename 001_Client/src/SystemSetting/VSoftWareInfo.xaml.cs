/*
 * A read-only window bound to a view model built in its constructor, and OK only closes it.
 */
using System.Windows;
using Client.SystemSetting.Views;

namespace Client.SystemSetting
{
    /// <summary>
    /// 产品信息：the licence dongle's company, purchase date and memo.
    /// </summary>
    public partial class VSoftWareInfo : Window
    {
        private VMSoftWareInfo _View;

        public VSoftWareInfo()
        {
            InitializeComponent();
            _View = new VMSoftWareInfo();
            this.DataContext = _View;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
