/*
 * Multi-value converter that returns a Visibility for a charge batch row, built from its status,
 * its charge setting id and its audit status text. Status must be 1 before anything else counts.
 * The row is then visible if the user holds permission 45, or if the row's setting is of charge
 * type 3 and the user holds permission 94.
 */
using Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
namespace Client.ChargeClient.Views
{
    public class ConvertStatusToBool : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] and values[2] must be non-null, and values[0]'s text must parse as an int,
            // or the converter throws.
            int intStatus = int.Parse(values[0].ToString());
            int? intChargeSettingID = null;
            if (values[1] != null)
            {
                intChargeSettingID = int.Parse(values[1].ToString());
            }
            string strAuditStatus = values[2].ToString();
            bool blnIsTypeThree = false;
            if (intChargeSettingID.HasValue)
            {
                // Looks the id up in the global charge setting list. A null id, or an id with no
                // type-3 setting, leaves this false.
                blnIsTypeThree = Gloabal.ListChargeSetting.Count(c => c.intChargeType == 3 && c.intChargeSettingID == intChargeSettingID.Value) > 0;
            }
            // Checked first, so a status other than 1 hides the row whatever permissions the user
            // has.
            if (intStatus != 1)
            {
                return Visibility.Hidden;
            }
            if (strAuditStatus == EnumHelper.GetEnumDescription<EntityChargeBatch.EnumAuditStatus>(3) && blnIsTypeThree && Gloabal.HaveAuth(94))
            {
                return Visibility.Visible;
            }
            if (Gloabal.HaveAuth(45))
            {
                return Visibility.Visible;
            }
            if (blnIsTypeThree && Gloabal.HaveAuth(94))
            {
                return Visibility.Visible;
            }
            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
