using System.Windows;
using System.Windows.Controls;
using Model;


namespace Client.ClientManage
{
    /// <summary>
    /// VAddBuildingStatus.xaml 的交互逻辑：添加房屋状态
    /// </summary>
    public partial class VAddBuildingStatus : Window
    {
        public VAddBuildingStatus()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtBuildingStatusName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请输入状态名称", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // House statuses are shared by all apartments, so no apartment is set. intValue is left 0 for
            // the server to number it after the existing ones.
            EntityTextValueConfig objEntityTextValueConfig = new EntityTextValueConfig();
            objEntityTextValueConfig.strText = txtBuildingStatusName.Text.Trim();
            objEntityTextValueConfig.intConfigType = (int)EntityTextValueConfig.EnumConfigType.BuildingStatus;

            Gloabal.ApartmentServer.TextValueConfig_Insert(objEntityTextValueConfig);

            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
