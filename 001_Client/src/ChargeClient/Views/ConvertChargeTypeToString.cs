/*
 * Value converter that turns a charge type into its display text.
 */
using Model;
using System;
using System.Windows.Data;
namespace Client.ChargeClient.Views
{
    public class ConvertChargeTypeToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A direct unboxing cast, so a null value or a value that is not an EChargeType
            // throws. Every type other than PrePayment is shown as 收欠费.
            ViewChargeBatchAndDetail.EChargeType chargeType = (ViewChargeBatchAndDetail.EChargeType)value;
            if (chargeType == ViewChargeBatchAndDetail.EChargeType.PrePayment)
            {
                return "预交费";
            }
            else
            {
                return "收欠费";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
