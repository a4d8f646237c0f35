using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 操作日志：write, list with filters, delete.
    /// </summary>
    public class BOperateLog : BBase
    {
        /// <summary>
        /// 清空小区的操作日志
        /// </summary>
        public void ClearOperateLog(int intApartmentInfoID)
        {
            m_DataMapper.ExeNoQuery("DELETE FROM TblOperateLog WHERE intApartmentInfoID = @p0", intApartmentInfoID);
        }

        /// <summary>
        /// 操作日志列表，最新的在前. Dates are whole days (start and end included); null or empty filters are
        /// not applied; the type is matched exactly, the operator and the key word (in the content) as parts.
        /// </summary>
        public List<ViewOperateLog> GetOperateLogList(int intApartmentInfoID, DateTime? dtmStartDate, DateTime? dtmEndDate,
            string strOperateType, string strOperateMan, string strKeyWord)
        {
            string strSql = "SELECT intOperateLogID, strOperateType, strOperateMan, dtmOperateDate, strContent FROM TblOperateLog" +
                " WHERE intApartmentInfoID = @p0";
            List<object> listValues = new List<object> { intApartmentInfoID };
            if (dtmStartDate != null)
            {
                strSql += " AND dtmOperateDate >= @p" + listValues.Count;
                listValues.Add(dtmStartDate.Value.Date);
            }
            if (dtmEndDate != null)
            {
                strSql += " AND dtmOperateDate < @p" + listValues.Count;
                listValues.Add(dtmEndDate.Value.Date.AddDays(1));
            }
            if (!string.IsNullOrEmpty(strOperateType))
            {
                strSql += " AND strOperateType = @p" + listValues.Count;
                listValues.Add(strOperateType);
            }
            List<ViewOperateLog> listLog = m_DataMapper.QueryForList<ViewOperateLog>(
                strSql + " ORDER BY dtmOperateDate DESC, intOperateLogID DESC", listValues.ToArray());
            // part matches in C#, so that % and _ in the typed text stand for themselves
            return listLog
                .Where(c => string.IsNullOrEmpty(strOperateMan) || (c.strOperateMan ?? "").Contains(strOperateMan))
                .Where(c => string.IsNullOrEmpty(strKeyWord) || (c.strContent ?? "").Contains(strKeyWord))
                .ToList();
        }

        /// <summary>
        /// 删除选中的操作日志
        /// </summary>
        public void DeleteByIDs(List<int> listOperateLogIDs)
        {
            if (listOperateLogIDs.Count == 0)
            {
                return;
            }
            m_DataMapper.ExeNoQuery("DELETE FROM TblOperateLog WHERE intOperateLogID IN (" + BHouse.Params(0, listOperateLogIDs.Count) + ")",
                listOperateLogIDs.Cast<object>().ToArray());
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        public void InsertOperateLog(string strOperateType, string strOperateMan, string strContent, int intApartmentInfoID)
        {
            WriteOperateLog(strOperateType, strOperateMan, strContent, intApartmentInfoID);
        }
    }
}
