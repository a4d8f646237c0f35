/*
 * View model for automatic payment. Refresh loads autopay charge items from the server for a house
 * code, an optional building, a year-month and a set of charge settings, and wraps each item as
 * checked. The user then adjusts the checks with CheckAll, SelectContinous and CacelSelect.
 * SaveData groups the checked items into one batch per client, sends all batches in one server
 * call, and reloads using the filter from the last Refresh, so Refresh must run before SaveData.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System;
using Client.ChargeClient.Views;

namespace Client.Autopay.Views
{
    public class VMAutopayMain : ViewModelBase
    {
        #region VARIABLE
        /// <summary>
        /// Filter from the last Refresh, kept so SaveData can reload the same query after saving.
        /// </summary>
        private string strHouseCode;
        private int? intBuildingID;
        private int intAutopayYearMonth;
        private List<int> listChargeSettingID;
        #endregion

        #region CONSTRUCTOR
        public VMAutopayMain()
        {
            // Starts as an empty list rather than null, so CheckAll and SaveData work before the
            // first Refresh.
            listViewChargeItem = new List<ViewChargeItemExt>();
        }
        #endregion
        #region PUBLIC METHOD

        public void Refresh(string strHouseCode, int? intBuildingID, int intAutopayYearMonth, List<int> listChargeSettingID)
        {
            this.strHouseCode = strHouseCode;
            this.intBuildingID = intBuildingID;
            this.intAutopayYearMonth = intAutopayYearMonth;
            this.listChargeSettingID = listChargeSettingID;
            // Every item starts checked, so a fresh load selects everything.
            listViewChargeItem = Gloabal.ApartmentServer.GenChargeItem_GetAutopayItem(Gloabal.intApartmentInfoID, strHouseCode, intBuildingID, intAutopayYearMonth, listChargeSettingID).Select(c => new ViewChargeItemExt() { ViewChargeItem = c, blnChecked = true }).ToList();
            // listViewChargeItem has a plain setter that raises no notice, so these explicit calls
            // are what update the bound list and the three totals.
            OnPropertyChanged("listViewChargeItem");
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalAccount");
        }

        public void CheckAll(bool blnChecked)
        {
            // Changes only the item flags; the view model itself raises no change notice here.
            listViewChargeItem.ForEach(c => c.blnChecked = blnChecked);
        }

        /// <summary>
        /// Fills the gap between the first and last checked items. For example, with six items
        /// checked at positions 1 and 4, positions 1 through 4 become checked, while 0 and 5 keep
        /// their state. With fewer than two checked items there is no range, so nothing changes.
        /// </summary>
        public void SelectContinous()
        {
            if (listViewChargeItem == null || listViewChargeItem.Count(c => c.blnChecked) < 2)
            {
                return;
            }

            int intFirstIndex = listViewChargeItem.IndexOf(listViewChargeItem.First(c => c.blnChecked));
            int intLastIndex = listViewChargeItem.IndexOf(listViewChargeItem.Last(c => c.blnChecked));

            for (int i = intFirstIndex; i <= intLastIndex; i++)
            {
                listViewChargeItem[i].blnChecked = true;
            }
        }

        public void CacelSelect()
        {
            if (listViewChargeItem != null)
            {
                foreach (ViewChargeItemExt entity in listViewChargeItem)
                {
                    entity.blnChecked = false;
                }
            }
        }

        public List<ViewAutopayReport> SaveData()
        {
            var listChargeClientData = new List<ViewChargeClientData>();
            //按住户分批次统计 
            var listClientID = listViewChargeItem.Where(c => c.blnChecked).Select(c => c.ViewChargeItem.intClientID.Value).Distinct();
            foreach (var intClientID in listClientID)
            {
                var entityChargeClientData = new ViewChargeClientData();
                entityChargeClientData.objChargeBatch.intClientID = intClientID;
                entityChargeClientData.objChargeBatch.strOperateMan = Gloabal.LoginUser.strRealName;
                entityChargeClientData.objChargeBatch.intTicketType = (int)EntityChargeBatch.EnumTicketType.intTicketType_Print;
                entityChargeClientData.objChargeBatch.intApartmentInfoID = Gloabal.intApartmentInfoID;

                // Scans the whole list again for each client and skips unchecked lines, so a batch
                // holds only that client's checked items.
                foreach (var objViewChargeItem in listViewChargeItem.Where(c => c.ViewChargeItem.intClientID == intClientID))
                {
                    if (!objViewChargeItem.blnChecked)
                    {
                        continue;
                    }
                    var entityChargeBatchDetail = new ViewChargeClientData.EntityChargeBatchDetailExt();
                    entityChargeBatchDetail.intUnChargeID = objViewChargeItem.ViewChargeItem.intUnChargeID;
                    entityChargeBatchDetail.intClientChargeSettingRelationID = objViewChargeItem.ViewChargeItem.intClientChargeSettingRelationID;
                    entityChargeBatchDetail.EntityChargeBatchDetail.intChargeSettingID = objViewChargeItem.ViewChargeItem.intChargeSettingID;
                    entityChargeBatchDetail.EntityChargeBatchDetail.decUnitPrice = objViewChargeItem.ViewChargeItem.decUnitPrice;
                    entityChargeBatchDetail.EntityChargeBatchDetail.decCount = objViewChargeItem.ViewChargeItem.decCount;
                    // The amount due goes into decShouldMoney, while decChargeMoney is sent as 0.
                    entityChargeBatchDetail.EntityChargeBatchDetail.decChargeMoney = 0;
                    entityChargeBatchDetail.EntityChargeBatchDetail.decShouldMoney = objViewChargeItem.ViewChargeItem.decMoney;
                    // .Value throws InvalidOperationException if an item lacks a start or end
                    // date, which aborts the whole save before the server call.
                    entityChargeBatchDetail.EntityChargeBatchDetail.dtmStartDate = objViewChargeItem.ViewChargeItem.dtmStartDate.Value;
                    entityChargeBatchDetail.EntityChargeBatchDetail.dtmEndDate = objViewChargeItem.ViewChargeItem.dtmEndDate.Value;
                    entityChargeBatchDetail.EntityChargeBatchDetail.intMeterID = objViewChargeItem.ViewChargeItem.intMeterID;
                    entityChargeBatchDetail.EntityChargeBatchDetail.decStartData = objViewChargeItem.ViewChargeItem.decStartData;
                    entityChargeBatchDetail.EntityChargeBatchDetail.decEndData = objViewChargeItem.ViewChargeItem.decEndData;
                    entityChargeBatchDetail.EntityChargeBatchDetail.decTimes = objViewChargeItem.ViewChargeItem.decTimes;
                    entityChargeBatchDetail.EntityChargeBatchDetail.decWaste = objViewChargeItem.ViewChargeItem.decWaste;
                    // 0: not yet charged (ChargeSettingDetail.EnumChargeStatus.UnCharge, defined nowhere);
                    // Client_SaveAutopayData sets the status of the lines it pays.
                    entityChargeBatchDetail.EntityChargeBatchDetail.intChargeStatus = 0;
                    entityChargeClientData.listChargeBatchDetail.Add(entityChargeBatchDetail);
                }
                listChargeClientData.Add(entityChargeClientData);
            }

            // A single server call for all clients; its report list is returned to the caller
            // unchanged.
            List<ViewAutopayReport> listViewAutopayReport = Gloabal.ApartmentServer.Client_SaveAutopayData(listChargeClientData);

            // Reloads from the server with the remembered filter, which replaces all check states
            // with fresh items that are all checked.
            Refresh(strHouseCode, intBuildingID, intAutopayYearMonth, listChargeSettingID);
            OnPropertyChanged("listViewChargeItem");

            return listViewAutopayReport;
        }
        #endregion

        #region PROPERTY
        private List<ViewChargeItemExt> _listViewChargeItem;
        public List<ViewChargeItemExt> listViewChargeItem
        {
            get { return _listViewChargeItem; }
            set { _listViewChargeItem = value; }
        }

        /// <summary>
        /// Counts every loaded item, checked or not.
        /// </summary>
        public int intTotalCount
        {
            get
            {
                if (listViewChargeItem == null)
                {
                    return 0;
                }
                return listViewChargeItem.Count;
            }
        }

        public decimal decTotalChargeMoney
        {
            get
            {
                if (listViewChargeItem == null)
                {
                    return 0;
                }
                // Sums decMoney over all loaded items, not only the checked ones.
                return listViewChargeItem.Sum(c => c.ViewChargeItem.decMoney);
            }
        }

        public decimal decTotalAccount
        {
            get
            {
                if (listViewChargeItem == null)
                {
                    return 0;
                }
                // A client with several items should have its balance counted once, so the
                // anonymous pairs of client ID and balance are made distinct by value before
                // summing. For example, client 7 with balance 50 on three items and client 9 with
                // balance 20 on one item give a total of 70.
                return listViewChargeItem.Select(c => new { c.ViewChargeItem.intClientID, c.ViewChargeItem.decClientAccount }).Distinct().Sum(c => c.decClientAccount);
            }
        }
        #endregion

    }
}
