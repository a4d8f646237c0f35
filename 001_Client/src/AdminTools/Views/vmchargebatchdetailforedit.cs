/*
 * Loads one charge batch and its detail rows from the apartment server in the constructor, then
 * writes edits back as SQL text sent through SystemSetting_ExeSql. EditChargeBatch updates the
 * batch header row named by the constructor's ID from the current values in
 * objViewChargeBatchAndDetail, so changes must be made to that object before it is called.
 * decTotalChargeMoney sums the loaded details, and DeleteChargeBatchDetail removes one detail from
 * the table that matches its type. Deleting runs only the SQL statement and does not change the
 * loaded list.
 */
using System;
using System.Linq;

using Model;

namespace Client.AdminTools.Views
{
    class VMChargeBatchDetailForEdit
    {
        public VMChargeBatchDetailForEdit(int intChargeBatchID)
        {
            m_intChargeBatchID=intChargeBatchID;
            objViewChargeBatchAndDetail = Gloabal.ApartmentServer.ChargeBatch_GetChargeBatchAndDetail(intChargeBatchID);
        }
        int m_intChargeBatchID;

        ViewChargeBatchAndDetail m_objViewChargeBatchAndDetail;
        public ViewChargeBatchAndDetail objViewChargeBatchAndDetail
        {
            get { return m_objViewChargeBatchAndDetail; }
            set { m_objViewChargeBatchAndDetail = value; }
        }

        /// <summary>
        /// Doubles each single quote so a text value can sit inside a quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil; null stays null, which string.Format writes as empty text.
        /// </summary>
        static string EscapeSql(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Only the three text fields pass through EscapeSql; the two decimals and the ID are
        /// written with their default string form, and the date is written as
        /// EnumHelper.ToDateString returns it for the given pattern.
        /// </summary>
        public void EditChargeBatch()
        {
            string strSql = string.Format ( @"Update TblChargeBatch 
                                                Set strOperateMan = '{0}',  
                                                decLastAccount ={1},
                                                decThisAccount = {2},
                                                dtmOperateDate={3}, 
                                                strPrintSn='{4}',
                                                strBatchMemo = '{5}'
                                                Where intChargeBatchID = {6}",
                                                  EscapeSql(this.objViewChargeBatchAndDetail.objChargeBatchInfo.strOperateMan),
                                                  this.objViewChargeBatchAndDetail.objChargeBatchInfo.decLastAccount,
                                                  this.objViewChargeBatchAndDetail.objChargeBatchInfo.decThisAccount,                                               
                                                  EnumHelper.ToDateString(this.objViewChargeBatchAndDetail.objChargeBatchInfo.dtmOperateDate,"yyyy-MM-dd HH:mm:ss"),
                                                EscapeSql(this.objViewChargeBatchAndDetail.objChargeBatchInfo.strPrintSn),
                                                  EscapeSql(this.objViewChargeBatchAndDetail.objChargeBatchInfo.strBatchMemo),
                                                  m_intChargeBatchID);
            Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);

        }

        public decimal decTotalChargeMoney
        {
            get
            {
                // Sums decChargeMoney over every detail in the loaded list; an empty list gives 0.
                return objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Sum(c => c.decChargeMoney);
            }
        }

        internal void DeleteChargeBatchDetail(int intDetailID)
        {
			// Single throws if no loaded detail has this ID, or if more than one does, so the ID
			// must come from the current list.
			var objChargeBatchDetailInfo = objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Single(c => c.intDetailID == intDetailID);
			// PrePayment details are deleted from TblChargePrepayDetail and every other type from
			// TblChargeBatchDetail, so the same ID is matched against the key column of the table
			// chosen here.
			if (objChargeBatchDetailInfo.enumDetailType == ViewChargeBatchAndDetail.EChargeType.PrePayment)
			{

				string strSql = string.Format(" Delete TblChargePrepayDetail Where intChargePrepayDetailID = {0} ", intDetailID);
				Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);

			}
			else
			{
				string strSql = string.Format(" Delete TblChargeBatchDetail Where intChargeBatchDetailID = {0} ", intDetailID);
				Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);
			}
        }
    }
}
