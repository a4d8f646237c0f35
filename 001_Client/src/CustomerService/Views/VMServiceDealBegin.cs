using System;
using System.Windows;
using Model;
using Service;
using Client.Utility;
namespace Client.CustomerService.Views
{
    class VMServiceDealBegin : ViewModelBase
    {
        /// <summary>
        /// Loads the existing deal record; if none exists yet, a new one is prepared with the
        /// logged-in user as handler and recorder and the current time as start time.
        /// </summary>
        public VMServiceDealBegin(int intCustomerServiceID)
        {
             objViewCustomerServiceDetail = Gloabal.ApartmentServer.CustomerService_GetViewCustomerServiceDetail(intCustomerServiceID);
             objEntityDealCustomerService = Gloabal.ApartmentServer.DealCustomerService_GetByCustomerServiceID(intCustomerServiceID);
             if (objEntityDealCustomerService == null)
             {
                 objEntityDealCustomerService = new EntityDealCustomerService();
                 objEntityDealCustomerService.intCustomerServiceID = intCustomerServiceID;
                 objEntityDealCustomerService.strDealPerson = Gloabal.LoginUser.strRealName;
                 objEntityDealCustomerService.strWriteDealPerson = Gloabal.LoginUser.strRealName;
                 objEntityDealCustomerService.dtmDealBeginTime = DateTime.Now;
             }

        }
        public Visibility ClientVisibility
        {
            get {
                if (!objViewCustomerServiceDetail.objRegistInfo.intClientID.HasValue)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        public Visibility PublicAreaVisibility
        {
            get
            {
                if (!objViewCustomerServiceDetail.objRegistInfo.intClientID.HasValue)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public bool IsEditDealEnable
        {
            get {
                // User ID -1 may always edit; otherwise only the user recorded as writer, compared
                // by real name, so two users with the same name can edit each other's records.
                if (Gloabal.LoginUser.intUserInfoID == -1)
                {
                    return true;
                }
                if (objEntityDealCustomerService.strWriteDealPerson == Gloabal.LoginUser.strRealName)
                {
                    return true;
                }
                return false;
            }
        }
        public void Save()
        {
            // Only a new deal record starts as 处理中 (3); saving a finished or closed one again
            // keeps its status.
            if (objEntityDealCustomerService.intDealCustomerServiceID == 0)
                objEntityDealCustomerService.intDealStatus = (int)EntityDealCustomerService.EnumDealStatus.处理中;
            Gloabal.ApartmentServer.DealCustomerService_Update(objEntityDealCustomerService);
        }

        public ViewCustomerServiceDetail objViewCustomerServiceDetail { get; set; }
        public EntityDealCustomerService objEntityDealCustomerService { get; set; }
     
    }
}
