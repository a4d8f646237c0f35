/*
 * View model for reviewing one customer-service record. The constructor fetches the review-grade
 * options, the service detail and any stored review from Gloabal.ApartmentServer, then the
 * sentence options for the current apartment. When no review is stored, it starts a new one
 * stamped with the current time. Save copies the chosen grade into the review and sends it to the
 * server. The remaining read-only properties format the loaded detail for display.
 */
using System.Collections.Generic;
using Model;
using Client.Utility;
using System.Linq;
using System;
using System.Windows;

namespace Client.CustomerService.Views
{
    public class VMServiceReview : ViewModelBase
    {

        #region 成员

        /// <summary>
        /// Text options loaded for Gloabal.intApartmentInfoID and exposed for binding.
        /// </summary>
        List<EntityTextValueConfig> _listSentence;
        List<EntityTextValueConfig> _listReviewGrade;
        /// <summary>
        /// Stays null for a new review until the view sets it, and Save reads its intValue, so a
        /// grade must be chosen before saving.
        /// </summary>
        EntityTextValueConfig _SelectedReviewGrade;
        ViewCustomerServiceDetail _objViewCustomerServiceDetail;
        EntityReviewCustomerService _objEntityReviewCustomerService;

        public List<EntityTextValueConfig> listSentence
        {
            get { return _listSentence; }
            set { _listSentence = value; }
        }
        public List<EntityTextValueConfig> listReviewGrade
        {
            get { return _listReviewGrade; }
            set { _listReviewGrade = value; }
        }

        public EntityTextValueConfig SelectedReviewGrade
        {
            get { return _SelectedReviewGrade; }
            set { _SelectedReviewGrade = value; }
        }

        public ViewCustomerServiceDetail objViewCustomerServiceDetail
        {
            get { return _objViewCustomerServiceDetail; }
            set { _objViewCustomerServiceDetail = value; }
        }


        public EntityReviewCustomerService objEntityReviewCustomerService
        {
            get { return _objEntityReviewCustomerService; }
            set { _objEntityReviewCustomerService = value; }
        }

        #endregion

        /// <summary>
        /// constructor
        /// </summary>

        public VMServiceReview(int intCustomerServiceID)
        {
            listReviewGrade = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.CustomerServiceReviewGrade);

            objViewCustomerServiceDetail = Gloabal.ApartmentServer.CustomerService_GetViewCustomerServiceDetail(intCustomerServiceID);

            objEntityReviewCustomerService = Gloabal.ApartmentServer.ReviewCustomerService_GetByCustomerServiceID(intCustomerServiceID);

            // No stored review: a fresh one gets the current time and this service ID, and
            // SelectedReviewGrade is left unset.
            if (objEntityReviewCustomerService == null)
            {
                objEntityReviewCustomerService = new EntityReviewCustomerService() { dtmReviewTime = DateTime.Now, intCustomerServiceID = intCustomerServiceID };
            }
            else
            {
                if (listReviewGrade != null)
                {
                    // Single throws unless exactly one grade option carries the stored value; with
                    // options valued 1, 2 and 3 and a stored grade of 2, the option valued 2 is
                    // selected.
                    SelectedReviewGrade = listReviewGrade.Single(c => c.intValue == objEntityReviewCustomerService.intReviewGrade);
                }
            }

            listSentence = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.提醒用语_经理复核, Gloabal.intApartmentInfoID);
        }

        public void Save()
        {
            // The grade is taken at save time, so only the selection current when Save runs is
            // sent.
            this.objEntityReviewCustomerService.intReviewGrade = SelectedReviewGrade.intValue;
            Gloabal.ApartmentServer.ReviewCustomerService_Update(objEntityReviewCustomerService);
        }

        public string strClientInfo
        {
            get
            {
                // House code and client name joined by a single space.
                return objViewCustomerServiceDetail.objRegistInfo.strHouseCode + " " + objViewCustomerServiceDetail.objRegistInfo.strClientName;
            }
        }

        public Visibility ClientVisibility
        {
            get
            {
                // A record without a client ID is treated as a public-area item, so client parts
                // collapse; PublicAreaVisibility returns the exact inverse.
                if (!objViewCustomerServiceDetail.objRegistInfo.intClientID.HasValue)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                return System.Windows.Visibility.Visible;
            }
        }

        public Visibility PublicAreaVisibility
        {
            get
            {
                if (!objViewCustomerServiceDetail.objRegistInfo.intClientID.HasValue)
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Collapsed;
            }
        }

        public string strDealStatus
        {
            get
            {
                // With no deal record the status text is empty; otherwise intDealStatus is mapped
                // to EnumDealStatus and shown as its description string.
                if (objViewCustomerServiceDetail.objEntityDealCustomerService == null)
                {
                    return "";
                }
                return objViewCustomerServiceDetail.objEntityDealCustomerService.intDealStatus.ToEnum<EntityDealCustomerService.EnumDealStatus>().ToDescriptionString();
            }
        }
    }
}
