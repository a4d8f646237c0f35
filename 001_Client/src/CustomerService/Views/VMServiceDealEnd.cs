using System;
using System.Collections.Generic;
using Model;

namespace Client.CustomerService.Views
{
    /// <summary>
    /// Closes one service request: a normal finish (处理完成) or a forced close (强行关闭), with the
    /// handling text and the stock phrases of the manager's handling stage.
    /// </summary>
    class VMServiceDealEnd : ViewModelBase
    {
        /// <summary>
        /// Loads the deal record; a request that was never begun gets a new one, prepared as
        /// VMServiceDealBegin does (handler and recorder the logged-in user, start now).
        /// </summary>
        public VMServiceDealEnd(int intCustomerServiceID)
        {
            objEntityDealCustomerService = VMServiceDealBegin.GetDealCustomerService(intCustomerServiceID);

            listSentence = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.提醒用语_客服经理处理, Gloabal.intApartmentInfoID);
        }

        /// <summary>
        /// Same rule as VMServiceDealBegin: user ID -1, or the user recorded as writer (by real name).
        /// </summary>
        public bool IsEditDealEnable
        {
            get { return VMServiceDealBegin.CanEditDeal(objEntityDealCustomerService); }
        }

        /// <summary>
        /// The server stamps the end time and moves the request to the status of the deal.
        /// </summary>
        public void Save()
        {
            Gloabal.ApartmentServer.DealCustomerService_Update(objEntityDealCustomerService);
        }

        public EntityDealCustomerService objEntityDealCustomerService { get; set; }

        public List<EntityTextValueConfig> listSentence { get; set; }
    }
}
