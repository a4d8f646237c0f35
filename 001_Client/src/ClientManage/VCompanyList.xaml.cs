/*
 * Manages client companies in a window whose bindings resolve against VMCompanyList. Add and edit
 * open modal dialogs and reload the list only when the dialog returns true. Delete asks first,
 * then lets VMCompanyList.DeleteCompany decide. A non-empty result from that call is the count of
 * clients still in the company, and it is shown in a warning.
 */
namespace Client.ClientManage
{
    using Client.ClientManage.Views;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    public partial class VCompanyList : Window
    {
        private VMCompanyList _View;

        public VCompanyList()
        {
            this.InitializeComponent();
            this._View = new VMCompanyList();
            base.DataContext = this._View;
            base.Activate();
        }

        private void btnAddCompany_Click(object sender, RoutedEventArgs e)
        {
            VAddCompany dialog = new VAddCompany();
            bool? nullable = dialog.ShowDialog();
            if ((nullable.GetValueOrDefault() && nullable.HasValue)) {
                this._View.Refresh();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult.
            base.Close();
        }

        private void linkDelete_Click(object sender, RoutedEventArgs e)
        {
            // The empty branch means anything but OK aborts the delete.
            if (MessageBox.Show("确实要删除吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK) {
            } else {
                Hyperlink link = sender as Hyperlink;
                // Tag is bound to the company's intTextValueID in the row template.
                int intClientCompanyID = int.Parse(link.Tag.ToString());
                // Null or empty means the delete went ahead. Otherwise the returned text is
                // inserted as the number of clients blocking it.
                string strError = this._View.DeleteCompany(intClientCompanyID);
                if (!string.IsNullOrEmpty(strError)) {
                    MessageBox.Show("不能删除此单位，因为有" + strError + "个客户属于此单位", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void linkEdit_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            int intClientCompanyID = int.Parse(link.Tag.ToString());
            VEditCompany dialog = new VEditCompany(intClientCompanyID);
            bool? nullable = dialog.ShowDialog();
            // The list is re-queried only when the edit dialog returned true.
            if ((nullable.GetValueOrDefault() && nullable.HasValue)) {
                this._View.Refresh();
            }
        }
    }
}
