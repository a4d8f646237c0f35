/*
 * View model holding an observable copy of one client's uncharged items, which callers narrow in
 * place. It is built from a list and then filtered by allowed charge setting IDs or by a date
 * window. Each filter walks backwards, so RemoveAt never shifts items that are still to be
 * visited. The client name and house code are read from the first remaining item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Client.ChargeClient.Views;
using Model;

namespace Client.ChargeClientMany.Views
{
    public class VMUnchargeDetail : ViewModelBase
    {
        private ObservableCollection<ViewChargeItemExt> _listViewChargeItemExt;
        public VMUnchargeDetail(List<ViewChargeItemExt> listViewChargeItemExt)
        {
            this.listViewChargeItemExt = listViewChargeItemExt.ToObservableCollection();
        }

        public void RemoveItem(int intChargeItemID)
        {
            // Single throws unless exactly one item has this ID.
            listViewChargeItemExt.Remove((from c in listViewChargeItemExt
                                          where c.intChargeItemID == intChargeItemID
                                          select c).Single());
        }

        /// <summary>
        /// 删除掉不属于合法收费帐目的项目
        /// </summary>
        /// <param name="listChargeSetting">该客户能收取的帐目id列表</param>
        public void ShowChargeItemBySettingIDs(List<int> listChargeSetting)
        {
            if (listViewChargeItemExt != null)
            {
                for (int i = listViewChargeItemExt.Count - 1; i >= 0; i--)
                {
                    // An item survives only if its setting ID is in the list, so an empty list
                    // removes every item.
                    if (!listChargeSetting.Contains(listViewChargeItemExt[i].ViewChargeItem.intChargeSettingID))
                    {
                        listViewChargeItemExt.RemoveAt(i);
                    }
                }
            }
        }

        public void ShowChargeItemByDate(DateTime? dtmStartDate, DateTime? dtmEndDate)
        {
            if (listViewChargeItemExt != null)
            {
                for (int i = listViewChargeItemExt.Count - 1; i >= 0; i--)
                {
                    // Bounds are cut to their date while item dates keep their time: an item
                    // starting at 09:00 on the start day is kept. A null bound or null item date
                    // skips the check.
                    if (dtmStartDate != null && listViewChargeItemExt[i].ViewChargeItem.dtmStartDate != null &&
                        listViewChargeItemExt[i].ViewChargeItem.dtmStartDate.Value < dtmStartDate.Value.Date)
                    {
                        listViewChargeItemExt.RemoveAt(i);
                        // After RemoveAt, index i holds an already visited item or lies past the
                        // end, so checking the end date here would be wrong.
                        continue;
                    }
                    // An item ending at 09:00 on the bound's day is later than that day's midnight
                    // and is removed.
                    if (dtmEndDate != null && listViewChargeItemExt[i].ViewChargeItem.dtmEndDate != null &&
                        listViewChargeItemExt[i].ViewChargeItem.dtmEndDate.Value > dtmEndDate.Value.Date)
                    {
                        listViewChargeItemExt.RemoveAt(i);
                        continue;
                    }
                }
            }
        }


        /// <summary>
        /// 先选中的客户的应收帐列表
        /// </summary>
        public ObservableCollection<ViewChargeItemExt> listViewChargeItemExt
        {
            get { return _listViewChargeItemExt; }
            set { _listViewChargeItemExt = value; }
        }

        /// <summary>
        /// 客户
        /// </summary>
        public string strClientName
        {
            // First throws once the filters have emptied the list.
            get { return listViewChargeItemExt.First().ViewChargeItem.strClientName; }
        }

        /// <summary>
        /// 房屋
        /// </summary>
        public string strHouseCode
        {
            get { return listViewChargeItemExt.First().ViewChargeItem.strHouseCode; }
        }
    }
}
