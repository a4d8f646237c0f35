/*
 * Welcome panel that fills in summary counts and today's takings from the server when it is
 * constructed, and then acts as a launcher. Today's total covers either the whole apartment or,
 * without permission 84, only the logged-in user's own takings. The total is broken down per
 * charge setting, using the shared Gloabal.ListChargeSetting for names. Each button or link checks
 * a permission number and then asks the host, through the SetParentContent delegate passed in, to
 * show a view of the given type. The three count links do nothing while their count reads 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model;
using System.Windows.Documents;


namespace Client
{
    /// <summary>
    /// VWelcome.xaml 的交互逻辑
    /// </summary>
    public partial class VWelcome : UserControl
    {
        public VWelcome(
            VWelcome.SetParentContent delegateSetParentContent
        )
        {
            InitializeComponent();

            DataContext = new VMWelcome();
            this.m_delegagteSetParentContent = delegateSetParentContent;
            // Each count is stored as text, and the link handlers below compare that text with "0"
            // to decide whether to navigate.
            txtHaveUnchargeCount.Text = Gloabal.ApartmentServer 
                .Client_GetHaveUnchargeClientCount(Gloabal.intApartmentInfoID)
                .ToString();
            txtWillUnchargeCount.Text = Gloabal.ApartmentServer
                .Client_GetWillUnchargeClientCount(Gloabal.intApartmentInfoID)
                .ToString();

            txtContactCount.Text = Gloabal.ApartmentServer
                .Client_GetContractPromptCount(Gloabal.intApartmentInfoID)
                .ToString();

            List<ViewMoneyByDay> listViewMoneyByDay = null;
            // Both branches query today only, with start and end both set to DateTime.Now, using
            // the account display way. Only the branch without permission narrows the results by
            // the user's real name, and that branch leaves the prompt text unchanged.
            if (Gloabal.HaveAuth(84))
            {
                runPrompt.Text = "今日本小区共收入了";
                // 一个人拥有报表查看权限
                listViewMoneyByDay = Gloabal.ApartmentServer.Report_GetViewMoneyByDay(
               Gloabal.intApartmentInfoID,
               DateTime.Now,
               DateTime.Now,
               null, null, null, null,
               null, ViewMoneyByDay.DisplayWay.AccountWay);
            }
            else
            {
                listViewMoneyByDay = Gloabal
                    .ApartmentServer.Report_GetViewMoneyByDay(
               Gloabal.intApartmentInfoID,
               DateTime.Now,
               DateTime.Now,
               null, null, null, 
               Gloabal.LoginUser.strRealName, // 只显示自己的
               null, ViewMoneyByDay.DisplayWay.AccountWay);
            }

                // The C format uses the current culture's currency symbol; an empty list gives
                // zero.
                txtTotalMoney.Text = listViewMoneyByDay.Sum(c => c.decChargeMoney).ToString("C");
            txtDetail.Text = "";
            // 查出所有不同的 intChargeSettingID
            IEnumerable<int> listDiffChargeSettingID = listViewMoneyByDay
                .Select(c => c.intChargeSettingID)
                .Distinct();

            List<EntityChargeSetting> listChargeSetting =
                Gloabal.ListChargeSetting;
            // Prints one line per distinct charge setting ID, summing that ID's rows; for example,
            // rows of 50 and 30 under the same ID print a single line with 80.00. An ID of -1 gets
            // a fixed label instead of a lookup.
            foreach (var intSettingID in listDiffChargeSettingID)
            {
                string strChargeName = "";
                if (intSettingID == -1)
                {
                    strChargeName = "不指定";
                }
                else
                {
                    // Single throws if the ID is absent from Gloabal.ListChargeSetting or appears
                    // more than once, so that list must already hold every setting with money
                    // recorded today.
                    strChargeName = listChargeSetting
                        .Single(c => c.intChargeSettingID == intSettingID)
                        .strChargeName;
                }
                txtDetail.Text += string.Format("● {0}:{1:C2}\r\n",
                   strChargeName,
                    listViewMoneyByDay
                    .Where(c => c.intChargeSettingID == intSettingID)
                    .Sum(c => c.decChargeMoney)
                    );
            }
        }
        
        /// <summary>
        /// The host supplies this callback; the panel only passes a Type and leaves what happens
        /// with it to the host.
        /// </summary>
        public delegate void SetParentContent(Type typeContent);
        private SetParentContent m_delegagteSetParentContent;
        /// <summary>
        /// Each navigation handler returns silently, with no message, when the permission check
        /// fails.
        /// </summary>
        private void btnApartmentList_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(29)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(ApartmentManage.VApartmentList));
        }

        private void btnChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(24)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(ChargeSettingManage.VChargeSettingMain));
        }

        private void btnClientManage_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(25)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(ClientManage.VClientManageMain));
        }

        private void btnMeterInput_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(9)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(MeterInput.VMeterInputList));
        }

        private void btnAutopay_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(8)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(Autopay.AutopayMain));
        }

        private void btnChargeClient_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(6)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(ChargeClient.VChargeMain));
        }

        private void btnUnCharge_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(10)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(UnCharge.VUnChargeMain));
        }

        private void btnChargedList_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(11)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(CurrentReport.VChargedHistory_Client));
        }

        private void btnUnChargeList_Click(object sender, RoutedEventArgs e)
        {
            if (!Gloabal.HaveAuth(12)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(CurrentReport.VUnChargeList_Client));
        }

        /// <summary>
        /// Set just before the delegate call by the uncharge links: 1 for the have-uncharge link
        /// and 2 for the will-uncharge link. Because it is public and static, it stays readable
        /// after this panel is gone and keeps its last value.
        /// </summary>
        public static int intUnchargePromptType;
        private void linkContractEndcount_Click(object sender, RoutedEventArgs e)
        {

            if (txtContactCount.Text.ToString() == "0")
            {
                return;
            }

            if (!Gloabal.HaveAuth(20)) { return; }
            m_delegagteSetParentContent.Invoke(typeof(CurrentReport.VClientDetail));
        }

        private void linkHaveUnchargeCount_Click(object sender, RoutedEventArgs e)
        {

            if (txtHaveUnchargeCount.Text.ToString() == "0")
            {
                return;
            }

            if (!Gloabal.HaveAuth(12)) { return; }
            intUnchargePromptType = 1;
            m_delegagteSetParentContent.Invoke(typeof(CurrentReport.VUnchargeDateList));

        }

        private void linkWillUnchargeCount_Click(object sender, RoutedEventArgs e)
        {

            if (txtWillUnchargeCount.Text.ToString() == "0")
            {
                return;
            }
            if (!Gloabal.HaveAuth(12)) { return; }
            intUnchargePromptType = 2;
            m_delegagteSetParentContent.Invoke(typeof(CurrentReport.VUnchargeDateList));
        }
        
    }
}
