/*
 * Saves a typed company name as a company-organization text-value entry for the current apartment
 * through the shared apartment service; OK inserts it and closes the dialog with a true result,
 * while Cancel closes without saving.
 */
using System.Windows;
using System.Windows.Controls;
using Model;

namespace Client.ClientManage
{
    /// <summary>
    /// Interaction logic for VAddCompany.xaml
    /// </summary>
    public partial class VAddCompany : Window
    {
        public VAddCompany()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            EntityTextValueConfig entityConfig = new EntityTextValueConfig();
            entityConfig.strText = txtCompanyName.Text;
            entityConfig.intConfigType = (int)EntityTextValueConfig.EnumConfigType.CompanyOrgnization;
            // Ties the entry to the apartment held in shared global state.
            entityConfig.intApartmentInfoID = Gloabal.intApartmentInfoID;

            Gloabal.ApartmentServer.TextValueConfig_Insert(entityConfig);
            // Runs only after the insert call returns, so ShowDialog reports true once the entry
            // has been sent.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
