using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.ChargeClient.Views
{
    /// <summary>
    /// 冲销帐户 viewModel: how much of each checked charge item is paid from the client's account (预存款). The account
    /// is kept in buckets, one per charge setting plus the unassigned one (key -1), as in VMClientAccountDetail.
    /// </summary>
    public class VMSetUseAccount : ViewModelBase
    {
        private List<ViewChargeItemExt> m_listViewChargeItem;

        /// <summary>
        /// 客户帐户 by bucket: charge setting id, -1 for the unassigned account
        /// </summary>
        private Dictionary<int, decimal> m_dicAccount;

        public VMSetUseAccount(int intClientID, List<ViewChargeItemExt> listViewChargeItemExt)
        {
            m_listViewChargeItem = listViewChargeItemExt;
            m_dicAccount = new Dictionary<int, decimal>();
            foreach (ViewClientAccount objAccount in Gloabal.ApartmentServer.ClientAccount_GetViewClientAccount(intClientID))
            {
                int intKey = objAccount.intChargeSettingID ?? -1;
                m_dicAccount[intKey] = (m_dicAccount.ContainsKey(intKey) ? m_dicAccount[intKey] : 0) + objAccount.decAccount;
            }
            decTotalAccount = m_dicAccount.Sum(c => c.Value);

            // The rows start from what the charge screen already offsets.
            this.listViewChargeItemExt = listViewChargeItemExt.Select(c => new ViewSetUseAccount()
            {
                intChargeItemID = c.intChargeItemID,
                intChargeSettingID = c.ViewChargeItem.intChargeSettingID,
                strChargeName = c.ViewChargeItem.strSettingName + " " + FormatPeriod(c.ViewChargeItem),
                decDueMoney = c.ViewChargeItem.decMoney + c.ViewChargeItem.decLateFee - c.ViewChargeItem.decExemptMoney,
                decUseAccount = c.decUseAccount
            }).ToList();
            foreach (ViewSetUseAccount objRow in this.listViewChargeItemExt)
            {
                objRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(objRow_PropertyChanged);
            }
            dicAutopayInfo = new Dictionary<int, decimal>();
        }

        void objRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "decUseAccount")
            {
                OnPropertyChanged("decTotalLeftAccount");
            }
        }

        private static string FormatPeriod(ViewChargeItem objItem)
        {
            if (objItem.dtmStartDate == null)
            {
                return string.Empty;
            }
            return objItem.dtmStartDate.Value.ToString("yyyy-MM-dd") + "~" + (objItem.dtmEndDate == null ? string.Empty : objItem.dtmEndDate.Value.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// 冲销行
        /// </summary>
        public List<ViewSetUseAccount> listViewChargeItemExt { get; set; }

        /// <summary>
        /// 帐户总金额
        /// </summary>
        public decimal decTotalAccount { get; set; }

        /// <summary>
        /// 剩余帐户金额: the account less every row's offset; negative when more is offset than the account holds.
        /// </summary>
        public decimal decTotalLeftAccount
        {
            get { return decTotalAccount - listViewChargeItemExt.Sum(c => c.decUseAccount); }
        }

        /// <summary>
        /// 冲销明细 by account bucket (charge setting id, -1 unassigned), filled by Save; the server debits these.
        /// </summary>
        public Dictionary<int, decimal> dicAutopayInfo { get; set; }

        /// <summary>
        /// 全部冲销 of one row: the row's whole due amount, as far as the rest of the account reaches; unticking clears it.
        /// </summary>
        public void UseAllAccount(int intChargeItemID, bool blnUseAll)
        {
            ViewSetUseAccount objRow = listViewChargeItemExt.Single(c => c.intChargeItemID == intChargeItemID);
            objRow.blnUseAll = blnUseAll;
            if (!blnUseAll)
            {
                objRow.decUseAccount = 0;
                return;
            }
            decimal decLeft = decTotalLeftAccount + objRow.decUseAccount;
            objRow.decUseAccount = Math.Max(0, Math.Min(objRow.decDueMoney, decLeft));
        }

        /// <summary>
        /// 全部冲销 of every row, in list order
        /// </summary>
        public void CheckAll(bool blnUseAll)
        {
            foreach (ViewSetUseAccount objRow in listViewChargeItemExt)
            {
                UseAllAccount(objRow.intChargeItemID, blnUseAll);
            }
        }

        /// <summary>
        /// Writes the offsets into the charge items and splits them over the account buckets: a row is paid from its
        /// own setting's bucket first, then from the unassigned one, then from the others.
        /// </summary>
        public void Save()
        {
            Dictionary<int, decimal> dicLeft = new Dictionary<int, decimal>(m_dicAccount);
            dicAutopayInfo = new Dictionary<int, decimal>();
            foreach (ViewSetUseAccount objRow in listViewChargeItemExt)
            {
                m_listViewChargeItem.Single(c => c.intChargeItemID == objRow.intChargeItemID).decUseAccount = objRow.decUseAccount;

                decimal decRest = objRow.decUseAccount;
                List<int> listKey = new List<int>() { objRow.intChargeSettingID, -1 };
                listKey.AddRange(dicLeft.Keys.Where(c => c != objRow.intChargeSettingID && c != -1).ToList());
                foreach (int intKey in listKey)
                {
                    if (decRest <= 0)
                    {
                        break;
                    }
                    decimal decBalance = dicLeft.ContainsKey(intKey) ? dicLeft[intKey] : 0;
                    decimal decTake = Math.Min(decRest, Math.Max(0, decBalance));
                    if (decTake == 0)
                    {
                        continue;
                    }
                    dicLeft[intKey] = decBalance - decTake;
                    dicAutopayInfo[intKey] = (dicAutopayInfo.ContainsKey(intKey) ? dicAutopayInfo[intKey] : 0) + decTake;
                    decRest -= decTake;
                }
            }
        }
    }

    /// <summary>
    /// 冲销行: one charge item and the amount taken from the account for it.
    /// </summary>
    public class ViewSetUseAccount : ModelBase
    {
        private decimal _decUseAccount;
        private bool _blnUseAll;

        public int intChargeItemID { get; set; }
        public int intChargeSettingID { get; set; }
        public string strChargeName { get; set; }

        /// <summary>
        /// 应交金额: money + late fee − exemption
        /// </summary>
        public decimal decDueMoney { get; set; }

        public decimal decUseAccount
        {
            get { return _decUseAccount; }
            set { _decUseAccount = value; OnPropertyChanged("decUseAccount"); }
        }

        public bool blnUseAll
        {
            get { return _blnUseAll; }
            set { _blnUseAll = value; OnPropertyChanged("blnUseAll"); }
        }
    }
}
