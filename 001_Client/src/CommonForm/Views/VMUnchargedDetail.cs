/*
 * Loads, when constructed, one client's detail view and that client's charge items for a date
 * range from the apartment server, scoped to the current apartment, and keeps both as properties
 * for display.
 */
using System;
using System.Collections.Generic;

using Model;

namespace Client.CommonForm.Views
{
    class VMUnchargedDetail
    {
        /// <summary>
        /// 客户视图明细实体
        /// </summary>
        public ViewClientDetail objViewClientDetail { set; get; }

        /// <summary>
        /// 应收未收实体
        /// </summary>
        public List<ViewChargeItem> listViewChargeItem { set; get; }

        public VMUnchargedDetail(int intClientID, DateTime dtmStartDate, DateTime dtmEndDate, bool blnIgnoreUnchargeDate)
        {
            // The single client ID goes into a one-element list because the charge item query
            // takes a list of client IDs.
            List<int> listClientDetailID = new List<int>() { intClientID };
            string strMessage;
            this.listViewChargeItem = Gloabal.ApartmentServer.GenChargeItem_GetChargeItem(Gloabal.intApartmentInfoID, listClientDetailID, dtmStartDate, dtmEndDate, null, blnIgnoreUnchargeDate, out strMessage);
            this.objViewClientDetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(intClientID);
        }

    }
}
