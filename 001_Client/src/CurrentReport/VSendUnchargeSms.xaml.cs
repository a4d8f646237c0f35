/*
 * Builds a dialog that sends reminder SMS messages for unpaid charges to the clients behind a list
 * of charge items. The constructor loads this apartment's saved SMS template and lists the
 * receivers. The user edits the template and can insert `{name}` placeholders from a combo box.
 * Preview fills in each client's placeholders locally. OK sends the raw template and the items to
 * the server, and saving writes the template back. The loaded template entity is kept in a field,
 * so a first save inserts it and later saves update it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Client.CurrentReport
{
    /// <summary>
    /// VSendUnchargeSms.xaml 的交互逻辑
    /// </summary>
    public partial class VSendUnchargeSms : Window
    {
        /// <summary>
        /// Null until a template exists for this apartment; a save creates it.
        /// </summary>
        private Model.EntityTextValueConfig m_objEntityTextValueConfig;
        private List<Model.ViewChargeItem> m_listViewChargeItem;

        public VSendUnchargeSms(List<Model.ViewChargeItem> listViewChargeItem)
        {
            InitializeComponent();
            this.m_listViewChargeItem = listViewChargeItem;
            // Takes only the first template returned for this apartment; if none exists, the
            // message box keeps its default text.
            m_objEntityTextValueConfig = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(Model.EntityTextValueConfig.EnumConfigType.SMSTemplate, Gloabal.intApartmentInfoID).FirstOrDefault();
            if (m_objEntityTextValueConfig != null)
            {
                this.txtMsgContent.Text = m_objEntityTextValueConfig.strText;
            }
            var customers = "";
            // One name per distinct client name, so two items for the same client show that client
            // once.
            var clientNames = (from c in m_listViewChargeItem select c.strClientName).Distinct();
            // Lists at most ten names. For example, with 12 distinct names, names 0 to 9 each get
            // a trailing space, then "等" is added and the loop stops; the count suffix then still
            // reports all 12.
            for (var o = 0; o < clientNames.Count(); o++)
            {
                if (o == 10)
                {
                    customers += "等";
                    break;
                }
                else
                {
                    customers = customers + clientNames.ElementAt(o) + " ";
                }
            }
            customers += String.Format("共{0}个客户", clientNames.Count());
            txtReceiver.Text = customers;

            // Without permission 78 the user can still edit and send, but cannot store the
            // template.
            if (!Gloabal.HaveAuth(78)) { btnSaveTemplate.IsEnabled = false; }
        }

        private void cbPara_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 inserts nothing.
            if (cbPara.SelectedIndex != 0)
            {
                var insertStart = this.txtMsgContent.SelectionStart;
                var temp = "{" + cbPara.SelectedValue.ToString() + "}";
                // A selection is replaced by the placeholder. With no selection, the placeholder
                // goes in at the caret position.
                if (this.txtMsgContent.SelectedText != string.Empty)
                {
                    var content = this.txtMsgContent.Text;
                    var first = content.Substring(0, this.txtMsgContent.SelectionStart);
                    var start = this.txtMsgContent.SelectionStart + this.txtMsgContent.SelectionLength;
                    var last = content.Substring(start, content.Length - start);
                    this.txtMsgContent.Text = first + temp + last;
                }
                else
                {
                    this.txtMsgContent.Text = this.txtMsgContent.Text.Insert(insertStart, temp);
                }
            }
        }

        private void btnPreview_Click(object sender, RoutedEventArgs e)
        {
            var sb = new StringBuilder();
            // Builds one message per distinct client ID, and every value below is computed over
            // that client's items only.
            var clientIDs = m_listViewChargeItem.Select(c => c.intClientID.Value).Distinct();
            foreach (var intClientID in clientIDs)
            {
                var msg = new StringBuilder(txtMsgContent.Text);
                // Code and name come from the client's first item.
                msg.Replace("{客户编号}", m_listViewChargeItem.First(c => c.intClientID == intClientID).strHouseCode);
                msg.Replace("{客户姓名}", m_listViewChargeItem.First(c => c.intClientID == intClientID).strClientName);
                // Joins the client's distinct setting names with commas.
                var settingNames = m_listViewChargeItem.Where(c => c.intClientID == intClientID).Select(c => c.strSettingName).Distinct().Aggregate((a, b) => a + "," + b);
                msg.Replace("{费项名称}", settingNames);
                // The period runs from the earliest start date to the latest end date across the
                // client's items.
                msg.Replace("{欠费开始时间}", m_listViewChargeItem.Where(c => c.intClientID == intClientID).Min(c => c.dtmStartDate.Value).ToString("yyyy-MM-dd"));
                msg.Replace("{欠费结束时间}", m_listViewChargeItem.Where(c => c.intClientID == intClientID).Max(c => c.dtmEndDate.Value).ToString("yyyy-MM-dd"));
                // G29 drops trailing zeros, so 125.00 is shown as 125.
                msg.Replace("{欠费金额}", m_listViewChargeItem.Where(c => c.intClientID == intClientID).Sum(c => c.decMoney).ToString("G29"));
                msg.Replace("{违约金}", m_listViewChargeItem.Where(c => c.intClientID == intClientID).Sum(c => c.decLateFee).ToString("G29"));
                // The net amount is the sum of money plus late fee, minus the first item's account
                // value. For example, items of 100+5 and 50+0 with an account of 30 give 125.
                var deccost = m_listViewChargeItem.Where(c => c.intClientID == intClientID).Sum(c => c.decMoney + c.decLateFee) - m_listViewChargeItem.First(c => c.intClientID == intClientID).decClientAccount;
                msg.Replace("{实欠金额}", deccost.ToString("G29"));
                sb.Append(msg).Append("\r\n\r\n");
            }
            txtPreview.Text = sb.ToString();
            expanderSMSContent.IsExpanded = true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Sends the unfilled template text, so any placeholder filling for the real messages
            // happens on the server side.
            var strRet = Gloabal.ApartmentServer.Report_SendUnchargeSms(Gloabal.LoginUser.strRealName, Gloabal.intApartmentInfoID, m_listViewChargeItem, txtMsgContent.Text);
            // A null or empty result means success and closes the dialog; any other text is shown
            // as an error and the dialog stays open.
            if (!string.IsNullOrEmpty(strRet))
            {
                MessageBox.Show((strRet), "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSaveTemplate_Click(object sender, RoutedEventArgs e)
        {
            if (m_objEntityTextValueConfig != null)
            {
                m_objEntityTextValueConfig.strText = txtMsgContent.Text;
                Gloabal.ApartmentServer.TextValueConfig_Update(m_objEntityTextValueConfig);
            }
            else
            {
                // Keeps the new entity in the field, so the next save in this dialog updates it
                // instead of inserting again.
                m_objEntityTextValueConfig = new Model.EntityTextValueConfig();
                m_objEntityTextValueConfig.strText = this.txtMsgContent.Text;
                m_objEntityTextValueConfig.intValue = 0;
                m_objEntityTextValueConfig.intConfigType = (int)Model.EntityTextValueConfig.EnumConfigType.SMSTemplate;
                m_objEntityTextValueConfig.intApartmentInfoID = Gloabal.intApartmentInfoID;
                Gloabal.ApartmentServer.TextValueConfig_Insert(m_objEntityTextValueConfig);
            }
            MessageBox.Show("保存成功!");
        }

        private void txtMsgContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Counts string characters, which includes the unexpanded placeholder text.
            this.tbWordCount.Text = this.txtMsgContent.Text.Length.ToString();
        }
    }
}
