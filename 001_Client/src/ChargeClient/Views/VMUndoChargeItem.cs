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
            // Loads the batch with its details once. Later checks and the undo all work on this
            // snapshot.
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
                // The total covers every detail line, whether it is checked or not.
                return objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Sum(c => c.decChargeMoney);

            }
        }
        /// <summary>
        /// 全部选择
        /// </summary>
        public void CheckAll(bool blnStatus)
        {
            // Only lines whose status is 额外收费 are toggled by select-all. Other lines keep their
            // checked state.
            objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Where(c => c.intChargeStatus == (int)Model.EnumHelper.EnumChargeStatus.额外收费).ToList().ForEach(

            c =>

            {

                c.blnChecked = blnStatus;

            }
         );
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


            // The return value is passed back to the caller unchanged.
            return Gloabal.ApartmentServer.ChargeBatch_UndoCharge(this.intChargeBatchID, listNormalChargeID,listPrePaymentID,Gloabal.LoginUser.strRealName, dtmOperateDate, strReturnReason);

        }

    }

}
