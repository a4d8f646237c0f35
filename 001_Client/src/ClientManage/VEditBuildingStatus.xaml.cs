/*
 * Dialog that renames one text-value configuration entry: the constructor fetches the entry by ID
 * from Gloabal.ApartmentServer and shows its strText. OK writes the edited text back into that
 * same entity and sends it to TextValueConfig_Update before closing with a true dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;
using Model;


namespace Client.ClientManage
{
    /// <summary>
    /// VEditBuildingStatus.xaml 的交互逻辑
    /// </summary>
    public partial class VEditBuildingStatus : Window
    {
        EntityTextValueConfig m_objEntityTextValueConfig;

        public VEditBuildingStatus(int intTextValueID)
        {
            InitializeComponent();

           m_objEntityTextValueConfig = Gloabal.ApartmentServer.TextValueConfig_GetByTextValueID(intTextValueID);

           txtBuildingStatusName.Text = m_objEntityTextValueConfig.strText ;
        }

        /// <summary>
        /// 保存状态名称的修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {

            m_objEntityTextValueConfig.strText = txtBuildingStatusName.Text;

            Gloabal.ApartmentServer.TextValueConfig_Update(m_objEntityTextValueConfig);

            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult leaves the entry unsaved and makes ShowDialog
            // return false.
            this.Close();
        }
    }
}
