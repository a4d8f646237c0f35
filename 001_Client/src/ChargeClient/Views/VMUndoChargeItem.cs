/*
 * View model for reversing part of one charge batch. The constructor loads the batch and its lines
 * from the server. The user ticks lines, Preview prints a negated receipt of the ticked lines, and
 * UndoCharge sends their ids to the server. Both of those methods read the blnChecked flags and
 * the batch id kept here.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
namespace Client.ChargeClient.Views
{
    /// <summary>
    /// //收据视图
    /// create date:2011-11-24
    /// </summary>
    public class VMUndoChargeItem : ModelBase
    {
        /// <summary>
        /// 构造函数
        ///</summary>
        ///<param name="intChargeBatchID"></param>
        public VMUndoChargeItem(int intChargeBatchID)
        {
            this.intChargeBatchID = intChargeBatchID;
            // A synchronous server call at construction time. Everything else in this class reads
            // the object it returns.
            objViewChargeBatchAndDetail = Gloabal.ApartmentServer.ChargeBatch_GetChargeBatchAndDetail(intChargeBatchID);
        }

        int intChargeBatchID;
        ViewChargeBatchAndDetail _objViewChargeBatchAndDetail;

        public ViewChargeBatchAndDetail objViewChargeBatchAndDetail
        {
            get { return _objViewChargeBatchAndDetail; }
            set { _objViewChargeBatchAndDetail = value; }
        }

        public decimal decTotalChargeMoney
        {
            get
            {
                // Sums every line of the batch, ticked or not.
                return objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Sum(c => c.decChargeMoney);

            }
        }
        /// <summary>
        /// 全部选择
        /// </summary>
        public void CheckAll(bool blnStatus)
        {
            // Only lines whose status is 额外收费 have their tick set. Other lines keep their current
            // blnChecked value.
            objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Where(c => c.intChargeStatus == (int)Model.EnumHelper.EnumChargeStatus.额外收费).ToList().ForEach(

            c =>

            {

                c.blnChecked = blnStatus;

            }
         );
        }

        /// <summary>
        /// 预览冲红收据: the receipt the undo will print, of the ticked lines with their money negated (as
        /// ChargeBatch_UndoCharge writes the reversing batch), operated now by the login user.
        /// </summary>
        public System.Windows.Forms.DialogResult Preview(bool blnMerge, DateTime dtmOperateDate)
        {
            // The lines of the batch, as PrintHistory.PrintCharge reads them: its operate day's lines of this batch.
            // Charged lines are matched by detail id; prepayment lines (no detail id) in their order.
            List<ViewChargedHistory> listHistory = Gloabal.ApartmentServer.Report_GetChargedHistory(Gloabal.intApartmentInfoID,
                objViewChargeBatchAndDetail.objChargeBatchInfo.dtmOperateDate, objViewChargeBatchAndDetail.objChargeBatchInfo.dtmOperateDate,
                null, null, null, null, null, null, null, null, null, null, ViewChargedHistory.OrderyWay.OperateDate, null, null, null, null, null, null)
                .Where(c => c.intChargeBatchID == this.intChargeBatchID).ToList();
            // Prepayment history rows have no detail id, so they can only be paired by position
            // with the batch's prepayment lines.
            List<ViewChargedHistory> listHistoryPrepay = listHistory.Where(c => c.intChargeBatchDetailID == null).ToList();
            List<ViewChargeBatchAndDetail.ChargeBatchDetailInfo> listPrepayInfo = objViewChargeBatchAndDetail.listChargeBatchDetailInfo
                .Where(c => c.enumDetailType == ViewChargeBatchAndDetail.EChargeType.PrePayment).ToList();

            List<ViewChargedHistory> listLine = new List<ViewChargedHistory>();
            List<ViewChargedHistory> listPrepay = new List<ViewChargedHistory>();
            foreach (ViewChargeBatchAndDetail.ChargeBatchDetailInfo objInfo in objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Where(c => c.blnChecked))
            {
                ViewChargedHistory objOld;
                if (objInfo.enumDetailType == ViewChargeBatchAndDetail.EChargeType.PrePayment)
                {
                    // The position is taken among all prepayment lines of the batch, not just the
                    // ticked ones. For example, ticking only the second prepayment line gives
                    // index 1 and pairs it with the second prepayment history row. If there are
                    // fewer history rows than that, no row is paired.
                    int intIndex = listPrepayInfo.IndexOf(objInfo);
                    objOld = intIndex < listHistoryPrepay.Count ? listHistoryPrepay[intIndex] : null;
                }
                else
                {
                    // Other lines are matched by detail id. No match leaves objOld null.
                    objOld = listHistory.FirstOrDefault(c => c.intChargeBatchDetailID == objInfo.intDetailID);
                }
                // With no matching history row, the name, price, counts and dates stay null,
                // should-money falls back to the negated charge money, and account use, exemption
                // and late fee become 0. For example, a 120 line gives -120 for both money fields.
                ViewChargedHistory objBack = new ViewChargedHistory()
                {
                    strChargeName = objOld == null ? null : objOld.strChargeName,
                    decUnitPrice = objOld == null ? null : objOld.decUnitPrice,
                    decCount = objOld == null ? null : objOld.decCount,
                    decStartData = objOld == null ? null : objOld.decStartData,
                    decEndData = objOld == null ? null : objOld.decEndData,
                    dtmStartDate = objOld == null ? null : objOld.dtmStartDate,
                    dtmEndDate = objOld == null ? null : objOld.dtmEndDate,
                    decShouldMoney = objOld == null ? -objInfo.decChargeMoney : -objOld.decShouldMoney,
                    decChargeMoney = -objInfo.decChargeMoney,
                    decUseAccount = objOld == null ? 0 : -objOld.decUseAccount,
                    decExemptMoney = objOld == null ? 0 : -objOld.decExemptMoney,
                    decLateFee = objOld == null ? 0 : -objOld.decLateFee
                };
                if (objInfo.enumDetailType == ViewChargeBatchAndDetail.EChargeType.PrePayment)
                {
                    listPrepay.Add(objBack);
                }
                else
                {
                    listLine.Add(objBack);
                }
            }
            // Prepayment reversals are appended after the ordinary lines, so they print last.
            listLine.AddRange(listPrepay);

            // The ticket type, client id and outer client name come from the first history row.
            // With no rows, the ticket type is the print type and the client fields are null.
            ViewChargedHistory objFirst = listHistory.FirstOrDefault();
            ChargeReceiptPage objPage = new ChargeReceiptPage();
            objPage.intTicketType = objFirst == null ? (int)EntityChargeBatch.EnumTicketType.intTicketType_Print : objFirst.intTicketType;
            objPage.strPrintSn = Gloabal.ApartmentServer.TextValueConfig_GetNextPrintSnWithoutUpdate(Gloabal.intApartmentInfoID);
            objPage.strOperateMan = Gloabal.LoginUser.strRealName;
            objPage.dtmOperateDate = dtmOperateDate;
            objPage.strPayWay = objViewChargeBatchAndDetail.objChargeBatchInfo.strPayWay;
            objPage.intClientID = objFirst == null ? null : objFirst.intClientID;
            objPage.strOuterClientName = objFirst == null ? null : objFirst.strOuterClientName;
            // The account gets back what the lines took from it and loses what their prepayments put in.
            objPage.decLastAccount = objPage.intClientID == null ? 0 : Gloabal.ApartmentServer.ClientAccount_GetTotalAccountByClientID(objPage.intClientID.Value);
            // With no client the account is 0. Otherwise, take a balance of 500 and one line that
            // used 30 from the account: its reversal holds -30, giving 500 - (-30) = 530. A
            // reversed prepayment of 100 holds -100, giving 430.
            objPage.decThisAccount = objPage.intClientID == null ? 0 : objPage.decLastAccount - listLine.Sum(c => c.decUseAccount) + listPrepay.Sum(c => c.decChargeMoney);
            objPage.listLine = blnMerge ? ChargeReceipt.Merge(listLine) : listLine;

            // Writes this single page, then returns the preview dialog's result.
            ChargeReceipt.WriteXml(new List<ChargeReceiptPage>() { objPage });
            return ChargeReceipt.NewPrintXml().PreView();
        }

        /// <summary>
        /// 撤销收费
        /// </summary>
        public int UndoCharge(DateTime dtmOperateDate,string strReturnReason)
        {
            //要撤销的预交类型
            List<int> listPrePaymentID = objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Where(c => c.blnChecked && c.enumDetailType == ViewChargeBatchAndDetail.EChargeType.PrePayment).Select(c => c.intDetailID).ToList();
            //要撤销的收费类型
            List<int> listNormalChargeID = objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Where(c => c.blnChecked && c.enumDetailType != ViewChargeBatchAndDetail.EChargeType.PrePayment).Select(c => c.intDetailID).ToList();


            // Only ticked lines are sent, split by detail type into ordinary and prepayment ids.
            // The server's int result is returned unchanged.
            return Gloabal.ApartmentServer.ChargeBatch_UndoCharge(this.intChargeBatchID, listNormalChargeID,listPrePaymentID,Gloabal.LoginUser.strRealName, dtmOperateDate, strReturnReason);

        }

    }

}
