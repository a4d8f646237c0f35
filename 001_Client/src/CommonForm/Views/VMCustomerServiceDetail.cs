/*
 * View model for one customer service record. The constructor fetches the review grade list and
 * the record's detail view from Gloabal.ApartmentServer. All later properties read those two
 * fetched objects, so they assume the fetch returned a detail object. The properties turn the
 * record into display text and visibility flags. The record either belongs to a client or to a
 * public area.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Client.CommonForm.Views
{
    class VMCustomerServiceDetail
    {
        public List<EntityTextValueConfig> listReviewGrade { get; set; }
        public ViewCustomerServiceDetail objViewCustomerServiceDetail { get; set; }

        public VMCustomerServiceDetail(int intCustomerServiceID)
        {
            listReviewGrade = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(
                    EntityTextValueConfig.EnumConfigType.CustomerServiceReviewGrade, null);
            objViewCustomerServiceDetail = Gloabal.ApartmentServer.CustomerService_GetViewCustomerServiceDetail(intCustomerServiceID);
        }

        public String strReviewGrade
        {
            get
            {
                if (objViewCustomerServiceDetail.objEntityReviewCustomerService == null)
                    return string.Empty;

                // Single throws when the stored grade matches no configured value, or matches more
                // than one.
                return listReviewGrade.Single(c => c.intValue == objViewCustomerServiceDetail.objEntityReviewCustomerService.intReviewGrade).strText;
            }
        }

        public string strClientInfo
        {
            get
            {
                // Joins house code and client name with one space, e.g. "B2-301" and a name gives
                // "B2-301 <name>".
                return objViewCustomerServiceDetail.objRegistInfo.strHouseCode + " " + objViewCustomerServiceDetail.objRegistInfo.strClientName;
            }
        }
        public Visibility ClientVisibility
        {
            get
            {
                // A null client ID marks a public-area record, so the client section is hidden;
                // PublicAreaVisibility returns the opposite value.
                if (objViewCustomerServiceDetail.objRegistInfo.intClientID == null)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        public Visibility PublicAreaVisibility
        {
            get
            {
                if (objViewCustomerServiceDetail.objRegistInfo.intClientID == null)
                {

                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public String strDealStatus
        {
            get
            {
                // No deal entity yet yields an empty status text rather than a description.
                if (objViewCustomerServiceDetail.objEntityDealCustomerService == null)
                    return "";
                // The stored integer status is mapped to EnumDealStatus, and that value's
                // description string is shown.
                return objViewCustomerServiceDetail.objEntityDealCustomerService.intDealStatus.ToEnum<EntityDealCustomerService.EnumDealStatus>().ToDescriptionString();

            }
        }

    }
}
