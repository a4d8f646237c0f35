using System;
using Model;

namespace BLL
{
    /// <summary>
    /// 客服处理 (TblDealCustomerService): the one handling record of a service request. Saving it moves the request's
    /// status: 处理中 (3) → 处理中, 处理完成 (1) → 处理完成, 强行关闭 (2, with a close reason) → 撤销.
    /// </summary>
    public class BDealCustomerService : BBase
    {
        public EntityDealCustomerService GetByCustomerServiceID(int intCustomerServiceID)
        {
            return m_DataMapper.QueryForObject<EntityDealCustomerService>(
                "SELECT * FROM TblDealCustomerService WHERE intCustomerServiceID = @p0", intCustomerServiceID);
        }

        /// <summary>
        /// 保存处理记录 (begin handling: a new record, or end handling), one per request; a closed record without an end
        /// time ends now. The request takes the status of its handling.
        /// </summary>
        public void Update(EntityDealCustomerService objEntityDealCustomerService)
        {
            InTransaction(() =>
            {
                EntityDealCustomerService objStored = GetByCustomerServiceID(objEntityDealCustomerService.intCustomerServiceID);
                if (objStored != null)
                {
                    objEntityDealCustomerService.intDealCustomerServiceID = objStored.intDealCustomerServiceID;
                }
                EntityCustomerService.EnumStatus enumStatus;
                switch ((EntityDealCustomerService.EnumDealStatus)objEntityDealCustomerService.intDealStatus)
                {
                    case EntityDealCustomerService.EnumDealStatus.处理完成:
                        enumStatus = EntityCustomerService.EnumStatus.处理完成;
                        break;
                    case EntityDealCustomerService.EnumDealStatus.强行关闭:
                        enumStatus = EntityCustomerService.EnumStatus.撤销;
                        break;
                    default:
                        enumStatus = EntityCustomerService.EnumStatus.处理中;
                        break;
                }
                if (enumStatus != EntityCustomerService.EnumStatus.处理中 && objEntityDealCustomerService.dtmDealEndTime == null)
                {
                    objEntityDealCustomerService.dtmDealEndTime = DateTime.Now;
                }
                if (objEntityDealCustomerService.intDealCustomerServiceID == 0)
                {
                    m_DataMapper.Insert(objEntityDealCustomerService);
                }
                else
                {
                    m_DataMapper.Update(objEntityDealCustomerService);
                }
                m_DataMapper.ExeNoQuery("UPDATE TblCustomerService SET intStatus = @p0 WHERE intCustomerServiceID = @p1",
                    (int)enumStatus, objEntityDealCustomerService.intCustomerServiceID);
            });
        }
    }
}
