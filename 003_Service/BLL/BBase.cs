using System;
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

        public void Dispose()
        {
            m_DataMapper.Dispose();
        }
    }
}
