using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 客服登记 (TblCustomerService): a client's or a public area's service request, with its handling
    /// (TblDealCustomerService) and review (TblReviewCustomerService). The status (EnumStatus) starts at 未处理 and is
    /// moved by the handling (BDealCustomerService).
    /// </summary>
    public class BCustomerService : BBase
    {
        /// <summary>
        /// 登记: registered now, 未处理; printing the dispatch ticket (blnPrint) takes the compound's next ticket number.
        /// </summary>
        /// <returns>the new id</returns>
        public int Insert(EntityCustomerService objEntityCustomerService, bool blnPrint)
        {
            return InTransaction(() =>
            {
                if (objEntityCustomerService.dtmRegistTime == default(DateTime))
                {
                    objEntityCustomerService.dtmRegistTime = DateTime.Now;
                }
                objEntityCustomerService.intStatus = (int)EntityCustomerService.EnumStatus.未处理;
                objEntityCustomerService.strPrintSn = blnPrint ? BTextValueConfig.GetNextServiceSn(m_DataMapper, objEntityCustomerService.intApartmentInfoID, true) : null;
                m_DataMapper.Insert(objEntityCustomerService);
                return objEntityCustomerService.intCustomerServiceID;
            });
        }

        public EntityCustomerService GetByID(int intCustomerServiceID)
        {
            return m_DataMapper.QueryByPK<EntityCustomerService>(intCustomerServiceID);
        }

        /// <summary>
        /// 服务记录列表, newest first. Filters (null or empty = none): registered from dtmRegistStartDate to the end of
        /// the day dtmRegistEndDate, a part of the house code, of the client's name or the public area's name, the
        /// client's buildings, the service type, a part of the ticket number, the status.
        /// </summary>
        public List<ViewCustomerService> GetViewCustomerServiceList(int intApartmentInfoID, DateTime? dtmRegistStartDate, DateTime? dtmRegistEndDate, string strHouseCode,
            string strClientOrAreaName, List<int> listBuildingID, int? intServiceType, string strPrintSn, int? intStatus)
        {
            List<object> listValue = new List<object> { intApartmentInfoID };
            string strWhere = "s.intApartmentInfoID = @p0";
            if (dtmRegistStartDate.HasValue)
            {
                listValue.Add(dtmRegistStartDate.Value);
                strWhere += " AND s.dtmRegistTime >= @p" + (listValue.Count - 1);
            }
            if (dtmRegistEndDate.HasValue)
            {
                listValue.Add(dtmRegistEndDate.Value.Date.AddDays(1));
                strWhere += " AND s.dtmRegistTime < @p" + (listValue.Count - 1);
            }
            strWhere += LikeFilter("h.strHouseCode", strHouseCode, listValue);
            if (!string.IsNullOrEmpty(strClientOrAreaName))
            {
                listValue.Add("%" + strClientOrAreaName + "%");
                strWhere += " AND (c.strClientName LIKE @p" + (listValue.Count - 1) + " OR s.strPublicAreaName LIKE @p" + (listValue.Count - 1) + ")";
            }
            strWhere += InFilter("h.intBuildingID", listBuildingID, listValue);
            strWhere += EqualFilter("s.intServiceType", intServiceType, listValue);
            strWhere += LikeFilter("s.strPrintSn", strPrintSn, listValue);
            strWhere += EqualFilter("s.intStatus", intStatus, listValue);
            return QueryViews(intApartmentInfoID, strWhere, listValue);
        }

        /// <summary>
        /// 服务记录详情：the list row of the request, with its handling and review (null while absent)
        /// </summary>
        public ViewCustomerServiceDetail GetViewCustomerServiceDetail(int intCustomerServiceID)
        {
            EntityCustomerService objService = GetByID(intCustomerServiceID);
            if (objService == null)
            {
                return null;
            }
            return new ViewCustomerServiceDetail
            {
                objRegistInfo = QueryViews(objService.intApartmentInfoID, "s.intCustomerServiceID = @p0", new List<object> { intCustomerServiceID }).FirstOrDefault(),
                objEntityDealCustomerService = m_DataMapper.QueryForObject<EntityDealCustomerService>(
                    "SELECT * FROM TblDealCustomerService WHERE intCustomerServiceID = @p0", intCustomerServiceID),
                objEntityReviewCustomerService = m_DataMapper.QueryForObject<EntityReviewCustomerService>(
                    "SELECT * FROM TblReviewCustomerService WHERE intCustomerServiceID = @p0", intCustomerServiceID)
            };
        }

        /// <summary>
        /// 修改登记内容. The status, registration time and ticket number stay as stored; printing (blnPrint) gives a
        /// request without a ticket number the compound's next one.
        /// </summary>
        public void Update(EntityCustomerService objEntityCustomerService, bool blnPrint)
        {
            InTransaction(() =>
            {
                EntityCustomerService objStored = GetByID(objEntityCustomerService.intCustomerServiceID);
                objEntityCustomerService.intStatus = objStored.intStatus;
                objEntityCustomerService.dtmRegistTime = objStored.dtmRegistTime;
                objEntityCustomerService.strPrintSn = objStored.strPrintSn;
                if (blnPrint && string.IsNullOrEmpty(objEntityCustomerService.strPrintSn))
                {
                    objEntityCustomerService.strPrintSn = BTextValueConfig.GetNextServiceSn(m_DataMapper, objStored.intApartmentInfoID, true);
                }
                m_DataMapper.Update(objEntityCustomerService);
            });
        }

        /// <summary>
        /// 清空小区的服务记录 with their handling and review records
        /// </summary>
        public void ClearService(string strOperateman, int intApartmentInfoID)
        {
            InTransaction(() =>
            {
                string strIn = " WHERE intCustomerServiceID IN (SELECT intCustomerServiceID FROM TblCustomerService WHERE intApartmentInfoID = @p0)";
                m_DataMapper.ExeNoQuery("DELETE FROM TblReviewCustomerService" + strIn, intApartmentInfoID);
                m_DataMapper.ExeNoQuery("DELETE FROM TblDealCustomerService" + strIn, intApartmentInfoID);
                int intCount = m_DataMapper.ExeNoQuery("DELETE FROM TblCustomerService WHERE intApartmentInfoID = @p0", intApartmentInfoID);
                WriteOperateLog("清空数据", strOperateman, string.Format("清空服务记录：删除{0}条", intCount), intApartmentInfoID);
            });
        }

        #region 帮助方法

        /// <summary>
        /// the list rows: client or public area, service type, status and review grade as text, handling and review
        /// (跟进情况 = the review's content)
        /// </summary>
        private List<ViewCustomerService> QueryViews(int intApartmentInfoID, string strWhere, List<object> listValue)
        {
            DataTable dt = m_DataMapper.QueryForDataTable("SELECT s.intCustomerServiceID, s.intClientID, h.strHouseCode, c.strClientName, "
                + "CASE WHEN s.intClientID IS NULL THEN s.strPublicAreaName ELSE c.strClientName END AS strClientOrAreaName, "
                + "s.strRegistPerson, s.dtmRegistTime, s.strPrintSn, s.strRequestContent, s.intServiceType, s.intStatus, "
                + "d.strDealPerson, d.dtmDealBeginTime, d.dtmDealEndTime, d.strDealContent, r.dtmReviewTime, r.intReviewGrade, r.strReviewContent AS strTrack "
                + "FROM TblCustomerService s LEFT JOIN TblClient c ON s.intClientID = c.intClientID LEFT JOIN TblHouse h ON c.intHouseID = h.intHouseID "
                + "LEFT JOIN TblDealCustomerService d ON d.intCustomerServiceID = s.intCustomerServiceID "
                + "LEFT JOIN TblReviewCustomerService r ON r.intCustomerServiceID = s.intCustomerServiceID "
                + "WHERE " + strWhere + " ORDER BY s.dtmRegistTime DESC, s.intCustomerServiceID DESC", listValue.ToArray());
            List<ViewCustomerService> listView = dt.ConvertToList<ViewCustomerService>();
            Dictionary<int, string> dicServiceType = BParkUser.GetConfigTexts(m_DataMapper, EntityTextValueConfig.EnumConfigType.ServiceType, intApartmentInfoID);
            Dictionary<int, string> dicGrade = BParkUser.GetConfigTexts(m_DataMapper, EntityTextValueConfig.EnumConfigType.CustomerServiceReviewGrade, intApartmentInfoID);
            string strText;
            for (int i = 0; i < listView.Count; i++)
            {
                DataRow row = dt.Rows[i];
                listView[i].strServiceType = dicServiceType.TryGetValue(Convert.ToInt32(row["intServiceType"]), out strText) ? strText : null;
                listView[i].strStatus = EnumHelper.GetEnumDescription<EntityCustomerService.EnumStatus>(Convert.ToInt32(row["intStatus"]));
                if (!(row["intReviewGrade"] is DBNull))
                {
                    listView[i].strReviewGrade = dicGrade.TryGetValue(Convert.ToInt32(row["intReviewGrade"]), out strText) ? strText : null;
                }
            }
            return listView;
        }

        #endregion
    }
}
