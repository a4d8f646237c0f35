/*
 * The wizard step for choosing which clients the entries cover, bound to a view model that holds a
 * house code, the chosen clients and a building. The button opens a multi-client picker, and its
 * ticked rows replace the whole earlier choice.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.CommonForm;
using Client.UnCharge.Views;

namespace Client.UnCharge
{
    /// <summary>
    /// 挂账向导第二步：选择客户范围
    /// </summary>
    public partial class VAddUnchargeStep2 : UserControl
    {
        public VMAddUnchargeStep2 _View;

        public VAddUnchargeStep2()
        {
            InitializeComponent();
            _View = new VMAddUnchargeStep2();
            this.DataContext = _View;
        }

        /// <summary>
        /// 选择多个客户: the ticked clients replace the chosen ones.
        /// </summary>
        private void btnSelectClient_Click(object sender, RoutedEventArgs e)
        {
            VSelectManyClients objVSelectManyClients = new VSelectManyClients();
            if (objVSelectManyClients.ShowDialog() == true)
            {
                // The ticked rows become a map from client ID to "house code name", and
                // ToDictionary needs the ticked IDs to be distinct. Setting the property also
                // raises the change for strSelectedClient, so the summary text is refreshed.
                _View.dicSelectedClient = objVSelectManyClients._View.ListClient.Where(c => c.IsSelected)
                    .ToDictionary(c => c.ViewClient.intClientID, c => c.ViewClient.strHouseCode + " " + c.ViewClient.strClientName);
                // Picking clients switches the scope to 部分客户 so that the choice is used.
                rbSomeClient.IsChecked = true;
            }
        }
    }
}
