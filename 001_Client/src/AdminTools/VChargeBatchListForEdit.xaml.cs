/*
 * Lists charge batches through a VMChargeBatchListForEdit. Query reloads the list with the current
 * filters. Each row's edit link opens VChargeBatchDetailForEdit modally for that batch, and the
 * list reloads when the dialog returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.AdminTools.Views;
using Client.Utility;

namespace Client.AdminTools
{
    /// <summary>
    /// 修改收费记录：finds charge batches and opens one for editing.
    /// </summary>
    public partial class VChargeBatchListForEdit : UserControl
    {
        private VMChargeBatchListForEdit _View;

        public VChargeBatchListForEdit()
        {
            InitializeComponent();
            _View = new VMChargeBatchListForEdit();
            this.DataContext = _View;
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            _View.Refresh();
        }

        private void linkEdit_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The link's Tag carries the row's intChargeBatchID as text.
            int intChargeBatchID = int.Parse(link.Tag.ToString());
            VChargeBatchDetailForEdit view = new VChargeBatchDetailForEdit(intChargeBatchID);
            // The detail dialog also returns true after a line was deleted and then cancelled, so
            // the list reloads in that case too.
            if (view.ShowDialog() == true)
            {
                _View.Refresh();
            }
        }
    }
}
