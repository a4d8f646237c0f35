using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 业务类基类：holds one mapper for the object's lifetime, so that a write over several tables runs in one
    /// transaction (BeginTransaction/Commit, Rollback on error); the mapper is SqlDataMapper unless
    /// Model.Utility.DataBaseType is Access.
    /// </summary>
    public abstract class BBase : IDisposable
    {
        protected readonly IDataMapper m_DataMapper;

        protected BBase()
        {
            if (Utility.DataBaseType == EDatabaseType.Access)
            {
                m_DataMapper = new AccessDataMapper();
            }
            else
            {
                m_DataMapper = new SqlDataMapper();
            }
        }

        /// <summary>
        /// Runs the work in one transaction on this object's mapper: committed when it returns, rolled back
        /// (and the exception passed on) when it throws.
        /// </summary>
        protected T InTransaction<T>(Func<T> work)
        {
            m_DataMapper.BeginTransaction();
            try
            {
                T result = work();
                m_DataMapper.Commit();
                return result;
            }
            catch
            {
                m_DataMapper.Rollback();
                throw;
            }
        }

        protected void InTransaction(Action work)
        {
            InTransaction<bool>(() => { work(); return true; });
        }

        /// <summary>
        /// 写操作日志：one row of TblOperateLog naming the operator and what was done.
        /// </summary>
        protected void WriteOperateLog(string strOperateType, string strOperateMan, string strContent, int intApartmentInfoID)
        {
            m_DataMapper.Insert(new EntityOperateLog
            {
                strOperateType = strOperateType,
                strOperateMan = strOperateMan,
                strContent = strContent,
                intApartmentInfoID = intApartmentInfoID,
                dtmOperateDate = DateTime.Now
            });
        }

        /// <summary>
        /// The compound of a building, 0 when there is no such building
        /// </summary>
        protected int GetApartmentInfoID(int intBuildingID)
        {
            EntityBuilding objBuilding = m_DataMapper.QueryByPK<EntityBuilding>(intBuildingID);
            return objBuilding == null ? 0 : objBuilding.intApartmentInfoID;
        }

        /// <summary>
        /// 排序：writes each value (the position) to intSortNo of the table's row whose id (strIDColumn) is the key, in
        /// one transaction.
        /// </summary>
        protected void SaveSortNo(string strTable, string strIDColumn, Dictionary<int, int> dicSort)
        {
            InTransaction(() =>
            {
                foreach (KeyValuePair<int, int> kv in dicSort)
                {
                    m_DataMapper.ExeNoQuery("UPDATE " + strTable + " SET intSortNo = @p0 WHERE " + strIDColumn + " = @p1", kv.Value, kv.Key);
                }
            });
        }

        /// <summary>
        /// " AND column LIKE @pN" for a part of the text, the value added to listValue as @pN; "" for no text.
        /// </summary>
        protected static string LikeFilter(string strColumn, string strText, List<object> listValue)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }
            listValue.Add("%" + strText + "%");
            return " AND " + strColumn + " LIKE @p" + (listValue.Count - 1);
        }

        /// <summary>
        /// " AND column = @pN", the value added to listValue as @pN; "" for null.
        /// </summary>
        protected static string EqualFilter(string strColumn, object objValue, List<object> listValue)
        {
            if (objValue == null)
            {
                return "";
            }
            listValue.Add(objValue);
            return " AND " + strColumn + " = @p" + (listValue.Count - 1);
        }

        /// <summary>
        /// " AND column IN (@pN,...)", the ids added to listValue from @pN on; "" for null or no ids.
        /// </summary>
        protected static string InFilter(string strColumn, List<int> listID, List<object> listValue)
        {
            if (listID == null || listID.Count == 0)
            {
                return "";
            }
            string strIn = BHouse.Params(listValue.Count, listID.Count);
            listValue.AddRange(listID.Cast<object>());
            return " AND " + strColumn + " IN (" + strIn + ")";
        }

        public void Dispose()
        {
            m_DataMapper.Dispose();
        }
    }
}
