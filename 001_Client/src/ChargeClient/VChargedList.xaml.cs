/*
 * Shows the charged history for one client and handles that grid's row buttons. Each row control
 * carries a charge history ID in its Tag, and the handlers parse it to open the detail dialog, the
 * undo dialog or a print action. After an edit in the detail dialog, the view model is rebuilt and
 * rebound. After an undo, the existing view model is refreshed instead. The print button toggles a
 * popup whose radio buttons print merged or unmerged.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Client.ChargeClient.Views;
using Client.PrintTemplateManage;

namespace Client.ChargeClient
{
    /// <summary>
    /// VChargedList.xaml 的交互逻辑
    /// </summary>
    public partial class VChargedList : UserControl
    {
        VMChargedList _View;

        /// <summary>
        /// Kept so the view model can be rebuilt with the same arguments after a detail edit.
        /// </summary>
        public int? intClientID;
        public string strOuterClientName;

        public VChargedList(int? intClientID, string strOuterClientName)
        {
            this.intClientID = intClientID;
            this.strOuterClientName = strOuterClientName;
            this.InitializeComponent();

            _View = new VMChargedList(gvChargedHistory, intClientID, strOuterClientName);

            this.DataContext = _View;
        }

        private void btnViewChargedDetail_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // Rows without a Tag are ignored. int.Parse throws if the Tag text is not an integer.
            if (button.Tag == null)
            {
                return;
            }
            int intChargedHistoryID = int.Parse(button.Tag.ToString());

            CommonForm.VChargedDetail frm = new CommonForm.VChargedDetail(intChargedHistoryID);
            frm.ShowDialog();

            // A new view model replaces the old one, and DataContext is reassigned so the bindings
            // switch to the new instance.
            if (frm.blnEdited)
            {
                _View = new VMChargedList(gvChargedHistory, intClientID, strOuterClientName);

                this.DataContext = _View;
            }
        }

        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button.Tag == null)
            {
                return;
            }
            int intChargedHistoryID = int.Parse(button.Tag.ToString());

            VUndoChargeItem dialog = new VUndoChargeItem(intChargedHistoryID);
            if (dialog.ShowDialog() == true)
            {
                // Only a true result refreshes the list. A false or null result, from cancelling
                // or closing the dialog, leaves it as it is.
                _View.Refresh();
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // Climbs to the nearest StackPanel ancestor of the button and takes the first Popup
            // among its visual descendants. First() throws if there is none.
            Popup popup = Common.FindVisualChildren<Popup>(Common.FindLogicalParent<StackPanel>(button)).First();
            popup.IsOpen = !popup.IsOpen;
        }

        private void rbYesMerge(object sender, RoutedEventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            int intChargedHistoryID = int.Parse(radio.Tag.ToString());
            // Differs from rbNoMerge only in the second argument, true here for the merged print.
            PrintHistory.PrintCharge(intChargedHistoryID, true, true, true);
        }

        private void rbNoMerge(object sender, RoutedEventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            if (radio.Tag == null)
            {
                return;
            }
            int intChargedHistoryID = int.Parse(radio.Tag.ToString());
            PrintHistory.PrintCharge(intChargedHistoryID, false, true, true);
        }
    }
}
