using System.Windows;
using Model;

namespace Client.ChargeClient
{
    /// <summary>
    /// 添加收款方式
    /// </summary>
    public partial class VAddPayWay : Window
    {
        public VAddPayWay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pay ways are shared by all apartments (no apartment id); the server gives the new entry the next intValue.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string strText = txtPayWayName.Text.Trim();
            if (string.IsNullOrEmpty(strText))
            {
                MessageBox.Show("请输入收款方式名称", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                txtPayWayName.Focus();
                return;
            }

            EntityTextValueConfig entityConfig = new EntityTextValueConfig();
            entityConfig.intConfigType = (int)EntityTextValueConfig.EnumConfigType.CashWay;
            entityConfig.strText = strText;
            Gloabal.ApartmentServer.TextValueConfig_Insert(entityConfig);

            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
