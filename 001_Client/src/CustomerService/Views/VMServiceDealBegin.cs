using System;
using System.Windows;
using Model;
using Service;
using Client.Utility;
namespace Client.CustomerService.Views
{
    class VMServiceDealBegin : ViewModelBase
    {
        public VMServiceDealBegin(int intCustomerServiceID)
        {
             objViewCustomerServiceDetail = Gloabal.ApartmentServer.CustomerService_GetViewCustomerServiceDetail(intCustomerServiceID);
             objEntityDealCustomerService = GetDealCustomerService(intCustomerServiceID);
        }

        /// <summary>
        /// Loads the existing deal record (here and in VMServiceDealEnd); if none exists yet, a new
        /// one is prepared with the logged-in user as handler and recorder and the current time as
        /// start time.
        /// </summary>
        internal static EntityDealCustomerService GetDealCustomerService(int intCustomerServiceID)
        {
             EntityDealCustomerService objDeal = Gloabal.ApartmentServer.DealCustomerService_GetByCustomerServiceID(intCustomerServiceID);
             if (objDeal == null)
             {
                 objDeal = new EntityDealCustomerService();
                 objDeal.intCustomerServiceID = intCustomerServiceID;
                 objDeal.strDealPerson = Gloabal.LoginUser.strRealName;
                 objDeal.strWriteDealPerson = Gloabal.LoginUser.strRealName;
                 objDeal.dtmDealBeginTime = DateTime.Now;
             }
             return objDeal;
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
            get { return CanEditDeal(objEntityDealCustomerService); }
        }

        /// <summary>
        /// Whether the logged-in user may edit the deal record (here and in VMServiceDealEnd).
        /// </summary>
        internal static bool CanEditDeal(EntityDealCustomerService objDeal)
        {
            // User ID -1 may always edit; otherwise only the user recorded as writer, compared
            // by real name, so two users with the same name can edit each other's records.
            if (Gloabal.LoginUser.intUserInfoID == -1)
            {
                return true;
            }
            if (objDeal.strWriteDealPerson == Gloabal.LoginUser.strRealName)
            {
                return true;
            }
            return false;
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
