using System.Windows;
using System.Windows.Controls;
using Model;

namespace Client.ClientManage
{
    /// <summary>
    /// VEditCompany.xaml 的交互逻辑：修改客户单位的名称
    /// </summary>
    public partial class VEditCompany : Window
    {
        EntityTextValueConfig m_objEntityTextValueConfig;

        public VEditCompany(int intTextValueID)
        {
            InitializeComponent();

            // The loaded entity is sent back on save, so its type, value and apartment stay as stored.
            m_objEntityTextValueConfig = Gloabal.ApartmentServer.TextValueConfig_GetByTextValueID(intTextValueID);
            txtCompanyName.Text = m_objEntityTextValueConfig.strText;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            m_objEntityTextValueConfig.strText = txtCompanyName.Text;
            Gloabal.ApartmentServer.TextValueConfig_Update(m_objEntityTextValueConfig);
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
