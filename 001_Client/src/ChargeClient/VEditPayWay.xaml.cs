using System.Windows;
using Model;

namespace Client.ChargeClient
{
    /// <summary>
    /// 修改收款方式
    /// </summary>
    public partial class VEditPayWay : Window
    {
        EntityTextValueConfig m_objEntityTextValueConfig;

        public VEditPayWay(int intTextValueID)
        {
            InitializeComponent();

            // The loaded entry is sent back on save, so its value (the pay way stored on the charges) stays.
            m_objEntityTextValueConfig = Gloabal.ApartmentServer.TextValueConfig_GetByTextValueID(intTextValueID);
            txtPayWayName.Text = m_objEntityTextValueConfig.strText;
        }

        /// <summary>
        /// 保存名称的修改. "现金" and "自动扣款" are found by their names, so they keep them.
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
            if ((m_objEntityTextValueConfig.strText == "现金" || m_objEntityTextValueConfig.strText == "自动扣款") && strText != m_objEntityTextValueConfig.strText)
            {
                MessageBox.Show("不能修改此收款方式，因为系统内部要使用", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            m_objEntityTextValueConfig.strText = strText;
            Gloabal.ApartmentServer.TextValueConfig_Update(m_objEntityTextValueConfig);

            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
