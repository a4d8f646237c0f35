/*
 * Declares a view-model type whose constructor takes a client ID and three dates.
 */
using System;

namespace Client.CommonForm.Views
{
    class VMClientShouldChargeDetail
    {
        public VMClientShouldChargeDetail(int intClientID, DateTime dtmStartDate, DateTime dtmEndDate,
            DateTime dtmOperateEndDate)
        {
        }
    }
}
