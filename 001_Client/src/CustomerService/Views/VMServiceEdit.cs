using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;

namespace Client.CustomerService.Views
{
    /// <summary>
    /// View model for changing one registered service request (a homeowner's or a shared area's)
    /// and for previewing its work order; the members are those of VMServiceAdd.
    /// </summary>
    public class VMServiceEdit : VMServiceAdd
    {
        /// <summary>
        /// The stored request being changed (the one VMServiceAdd's members work on).
        /// </summary>
        public EntityCustomerService EditedEntityCustomerService
        {
            get { return AddedEntityCustomerService; }
            set { AddedEntityCustomerService = value; }
        }

        public VMServiceEdit(int intCustomerServiceID)
            : base(Gloabal.ApartmentServer.CustomerService_GetByID(intCustomerServiceID))
        {
            SelectedVisitWay = listVisitWay.FirstOrDefault(c => c.intValue == EditedEntityCustomerService.intVisitWay);
            SelectedServiceType = listServiceType.FirstOrDefault(c => c.intValue == EditedEntityCustomerService.intServiceType);

            // The stored client is looked up again as a ViewClient (the picker's type); it is
            // written to the field so the stored phone is not replaced by the client's.
            _blnIsClient = EditedEntityCustomerService.intClientID.HasValue;
            if (_blnIsClient)
            {
                _objViewClient = Gloabal.ApartmentServer.Client_GetViewList(Gloabal.intApartmentInfoID, null, null, null, null, null, null, null, null,
                    EditedEntityCustomerService.intClientID, null, null, null, null, null).FirstOrDefault();
            }
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        public new void Save(bool blnPrint)
        {
            // A stored value that no listed entry matches stays as it is.
            if (SelectedVisitWay != null)
                EditedEntityCustomerService.intVisitWay = SelectedVisitWay.intValue;
            if (SelectedServiceType != null)
                EditedEntityCustomerService.intServiceType = SelectedServiceType.intValue;
            Gloabal.ApartmentServer.CustomerService_Update(EditedEntityCustomerService, blnPrint);
        }

        /// <summary>
        /// The work order preview shows the stored ticket number, or the next one while the
        /// request has none (the one printing will give it).
        /// </summary>
        protected override string GetPreviewPrintSn()
        {
            return string.IsNullOrEmpty(EditedEntityCustomerService.strPrintSn)
                ? base.GetPreviewPrintSn()
                : EditedEntityCustomerService.strPrintSn;
        }
    }
}
