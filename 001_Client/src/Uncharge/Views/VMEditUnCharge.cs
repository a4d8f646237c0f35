/*
 * Edits one non-charge record. The constructor loads the record and matches its charge setting in
 * the global settings list. It also subscribes to the record's PropertyChanged so that derived
 * values follow input: start and end readings give the count, and count and unit price give the
 * amount due. Save writes the chosen setting back and sends the record to the server. Two value
 * converters in the same namespace turn charge-type numbers into text and blank input into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using DAL;
using Service;
using System.Windows;
namespace Client.UnCharge.Views
{
    /// <summary>
    /// 编辑非收费
    /// </summary>
    public class VMEditUnCharge
    {
        /// <summary>
        /// Set only by Save, from the server's reply; it is null until then.
        /// </summary>
        public ViewUnCharge objViewUnCharge;

        public VMEditUnCharge(int intUnChargeID)
        {
            listChargeSetting = Gloabal.ListChargeSetting;
            EditUnCharge = Gloabal.ApartmentServer.Uncharge_GetByUnChargeID(intUnChargeID);

            // Single throws unless exactly one setting in the global list has the record's setting
            // ID.
            SelectedChargeSetting = listChargeSetting.Single(c => c.intChargeSettingID == EditUnCharge.intChargeSettingID);


            // Subscribed after loading, so the values loaded from the server are not recalculated
            // when the dialog opens.
            EditUnCharge.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(EditUnCharge_PropertyChanged);

        }

        void EditUnCharge_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "decExemptMoney" || e.PropertyName == "decCount" || e.PropertyName == "decUnitPrice")
            {
                // The amount is left unchanged until both count and unit price have values.
                if (EditUnCharge.decCount == null || EditUnCharge.decUnitPrice == null)
                {
                    return;
                }
                // Amount = count × price, e.g. 10 × 2.5 = 25; the exemption is subtracted when charging.
                EditUnCharge.decShouldMoney = EditUnCharge.decCount.Value * EditUnCharge.decUnitPrice.Value;
            }
            else if (e.PropertyName == "decStartData" || e.PropertyName == "decEndData" || e.PropertyName == "decTimes" || e.PropertyName == "decWaste")
            {
                // The count is derived only when both readings are present; otherwise it is left
                // unchanged.
                if (EditUnCharge.decStartData == null || EditUnCharge.decEndData == null)
                {
                    return;
                }


                // Count = (end minus start) times the multiplier, plus the waste; for example,
                // readings 100 and 130 with multiplier 2 and waste 5 give 30 × 2 + 5 = 65.
                EditUnCharge.decCount = EditUnCharge.decEndData.Value - EditUnCharge.decStartData.Value;
                if (EditUnCharge.decTimes != null)
                {
                    // A null multiplier skips this step, so the raw difference is used.
                    EditUnCharge.decCount = EditUnCharge.decCount * EditUnCharge.decTimes;
                }
                if (EditUnCharge.decWaste != null)
                {
                    EditUnCharge.decCount = EditUnCharge.decCount + EditUnCharge.decWaste.Value;
                }
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            //修改收费设置
            EditUnCharge.intChargeSettingID = SelectedChargeSetting.intChargeSettingID;
            // The record is updated only through the server call; the returned view is kept for
            // the caller.
            objViewUnCharge = Gloabal.ApartmentServer.Uncharge_UpdateUnCharge(EditUnCharge);
        }
        /// <summary>
        /// 非收费标准列表
        /// </summary>
        private List<EntityChargeSetting> listChargeSetting_;
        public List<EntityChargeSetting> listChargeSetting
        {
            get { return listChargeSetting_; }
            set { listChargeSetting_ = value; }
        }
        /// <summary>
        /// 编辑的非收费
        /// </summary>
        private EntityUnCharge EditUnCharge_;
        public EntityUnCharge EditUnCharge
        {
            get { return EditUnCharge_; }
            set { EditUnCharge_ = value; }
        }
        EntityChargeSetting SelectedChargeSetting_;

        public EntityChargeSetting SelectedChargeSetting
        {
            get { return SelectedChargeSetting_; }
            set { SelectedChargeSetting_ = value; }
        }

    }

    /// <summary>
    /// 转换器
    /// </summary>
    public class ChargeTypeStringConverter : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value's text must parse as an int, and that int is mapped to
            // EnumChargetype.
            int i = int.Parse(value.ToString());
            
            // The enum member's description is what appears on screen.
            return EnumHelper.ToDescriptionString(EnumHelper.ToEnum<EntityUnCharge.EnumChargetype>(i));

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; binding back throws.
            throw new NotSupportedException();
        }
    }


    public class TestConverter : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values pass through to the screen unchanged.
            return value;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Blank input becomes null, so a nullable bound property can be cleared; any other
            // text passes back unchanged.
            if (string.IsNullOrEmpty( value.ToString()))
            {
                return null;
            }
            else
            {
                return value;
            }
        }
    }
}
