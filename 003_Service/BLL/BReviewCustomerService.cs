using System;
using Model;

namespace BLL
{
    /// <summary>
    /// 客服回访 (TblReviewCustomerService): the one review (grade, reviewer, content) of a service request.
    /// </summary>
    public class BReviewCustomerService : BBase
    {
        public EntityReviewCustomerService GetByCustomerServiceID(int intCustomerServiceID)
        {
            return m_DataMapper.QueryForObject<EntityReviewCustomerService>(
                "SELECT * FROM TblReviewCustomerService WHERE intCustomerServiceID = @p0", intCustomerServiceID);
        }

        /// <summary>
        /// 保存回访：the request's review, added when it has none (reviewed now unless a time is given)
        /// </summary>
        public void Update(EntityReviewCustomerService objEntityReviewCustomerService)
        {
            EntityReviewCustomerService objStored = GetByCustomerServiceID(objEntityReviewCustomerService.intCustomerServiceID);
            if (objStored != null)
            {
                objEntityReviewCustomerService.intReviewCustomerServiceID = objStored.intReviewCustomerServiceID;
            }
            if (objEntityReviewCustomerService.dtmReviewTime == default(DateTime))
            {
                objEntityReviewCustomerService.dtmReviewTime = DateTime.Now;
            }
            if (objEntityReviewCustomerService.intReviewCustomerServiceID == 0)
            {
                m_DataMapper.Insert(objEntityReviewCustomerService);
            }
            else
            {
                m_DataMapper.Update(objEntityReviewCustomerService);
            }
        }
    }
}
