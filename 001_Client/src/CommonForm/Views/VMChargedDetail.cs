/*
 * Loads one charge batch and its detail lines from the server, once, in the constructor. It
 * exposes them for binding, together with the summed charge amount and whether the edit control is
 * shown. The nested converter turns the charge-type enum into display text for the view.
 */
using System;
using System.Linq;
using Model;
using Service;
using System.Windows;
using System.Windows.Data;
using Client.Utility;

namespace Client.CommonForm.Views
{
    class VMChargedDetail
    {
        public VMChargedDetail(int intChargeBatchID)
        {
            objViewChargeBatchAndDetail = Gloabal.ApartmentServer.ChargeBatch_GetChargeBatchAndDetail(intChargeBatchID);
        }

        public Visibility EditVisible
        {
            get
            {
                // Editing is offered only to users with the edit-charge-record right (40 修改收费记录),
                // and only while the batch is not yet audit-approved. The status is compared against
                // the enum's description text, so the stored string must match it exactly.
                if (Gloabal.HaveAuth(40) && objViewChargeBatchAndDetail.objChargeBatchInfo.strAuditStatus != EntityChargeBatch.EnumAuditStatus.审核通过.GetEnumDescription())
                {
                    return Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed keeps the control's layout space reserved when
                    // editing is not allowed.
                    return Visibility.Hidden;
                }
            }
        }

        public ViewChargeBatchAndDetail objViewChargeBatchAndDetail { get; set; }

        /// <summary>
        /// Recomputed from the loaded lines on every read; a batch with no lines gives 0.
        /// </summary>
        public decimal decTotalChargeMoney { get { return objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Sum(c => c.decChargeMoney); } }

        public class ConvertChargeTypeToString : IValueConverter
        {
            #region IValueConverter 成员

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The cast expects the bound value to be this enum. Any value other than
                // PrePayment is shown as 收欠费.
                var eEnum = (ViewChargeBatchAndDetail.EChargeType)value;
                if (eEnum == ViewChargeBatchAndDetail.EChargeType.PrePayment)
                { return "预交费"; }
                else
                { return "收欠费"; }
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The converter is one-way only, so writing back from the view throws.
                throw new NotSupportedException();
            }

            #endregion
        }
    }

}
