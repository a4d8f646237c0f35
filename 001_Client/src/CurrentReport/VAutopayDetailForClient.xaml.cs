/*
 * A read-only window that lists the account-use lines for the given charge batch IDs.
 * VMAutopayDetailForClient receives the IDs and is bound as the DataContext, and OK only closes
 * the window.
 */
using System.Collections.Generic;
using System.Windows;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    /// <summary>
    /// 客户冲销明细：the account-use lines of one client's charge batches
    /// </summary>
    public partial class VAutopayDetailForClient : Window
    {
        private VMAutopayDetailForClient _View;

        public VAutopayDetailForClient(List<int> listChargeBatchID)
        {
            InitializeComponent();
            _View = new VMAutopayDetailForClient(listChargeBatchID);
            this.DataContext = _View;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
