using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.ChargeClient.Views
{
    /// <summary>
    /// 收据预览: the receipt of the charge on screen, before it is saved.
    /// </summary>
    public partial class VMChargeCurrent
    {
        /// <summary>
        /// Writes the receipt of the checked items (print template 1) for PrintXml: the lines as Save will store them,
        /// the prepayments and the kept change as 预交 lines, and the receipt number the save will take unless one
        /// was set. With blnMerge the lines of the same charge item become one line.
        /// </summary>
        public void GenPrintviewXml(bool blnMerge)
        {
            ChargeReceiptPage objPage = new ChargeReceiptPage();
            objPage.intTicketType = intTicketType;
            objPage.strPrintSn = string.IsNullOrEmpty(strPrintSn) ? Gloabal.ApartmentServer.TextValueConfig_GetNextPrintSnWithoutUpdate(Gloabal.intApartmentInfoID) : strPrintSn;
            objPage.strOperateMan = string.IsNullOrEmpty(strOperateMan) ? Gloabal.LoginUser.strRealName : strOperateMan;
            objPage.dtmOperateDate = dtmOperateDate ?? DateTime.Now;
            objPage.strPayWay = SelectedCashWay == null ? null : SelectedCashWay.strText;
            objPage.strBatchMemo = strBatchMemo;
            objPage.intClientID = intClientID;
            objPage.strOuterClientName = strOuterClientName;

            List<ViewChargedHistory> listPrepay = new List<ViewChargedHistory>();
            foreach (ViewChargeItemExt objItemExt in listViewChargeItem.Where(c => c.blnChecked))
            {
                ViewChargeItem objItem = objItemExt.ViewChargeItem;
                if (objItem.intChargeType == (int)ViewChargeItem.EnumChargetype.预存)
                {
                    listPrepay.Add(new ViewChargedHistory()
                    {
                        strChargeName = "预交" + (objItem.intChargeSettingID == -1 ? "款" : objItem.strSettingName),
                        decChargeMoney = objItem.decMoney - objItem.decExemptMoney,
                        decExemptMoney = objItem.decExemptMoney,
                        decShouldMoney = objItem.decMoney
                    });
                    continue;
                }
                objPage.listLine.Add(new ViewChargedHistory()
                {
                    strChargeName = objItem.strSettingName,
                    decUnitPrice = objItem.decUnitPrice,
                    decCount = objItem.decCount,
                    decStartData = objItem.decStartData,
                    decEndData = objItem.decEndData,
                    decShouldMoney = objItem.decMoney,
                    decChargeMoney = objItem.decMoney + objItem.decLateFee - objItem.decExemptMoney - objItemExt.decUseAccount,
                    decUseAccount = objItemExt.decUseAccount,
                    decExemptMoney = objItem.decExemptMoney,
                    decLateFee = objItem.decLateFee,
                    dtmStartDate = objItem.dtmStartDate,
                    dtmEndDate = objItem.dtmEndDate
                });
            }
            if (decSaveChange > 0)
            {
                // 找零结存, kept as a prepayment without charge item
                listPrepay.Add(new ViewChargedHistory() { strChargeName = "预交款", decChargeMoney = decSaveChange, decShouldMoney = decSaveChange });
            }
            objPage.listLine.AddRange(listPrepay);
            if (blnMerge)
            {
                objPage.listLine = ChargeReceipt.Merge(objPage.listLine);
            }

            // The account before the charge, and after it: less what is offset, plus what is prepaid.
            objPage.decLastAccount = intClientID == null ? 0 : Gloabal.ApartmentServer.ClientAccount_GetTotalAccountByClientID(intClientID.Value);
            objPage.decThisAccount = intClientID == null ? 0 : objPage.decLastAccount - objPage.listLine.Sum(c => c.decUseAccount) + listPrepay.Sum(c => c.decChargeMoney);

            ChargeReceipt.WriteXml(new List<ChargeReceiptPage>() { objPage });
        }
    }
}
