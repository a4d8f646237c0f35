/*
 * Loads one charge setting by ID when constructed and lets a WPF form edit it through properties
 * that read and write fields of that entity. Groups of boolean properties act like radio buttons:
 * each maps one coded value of a field such as intPeriodType or intWasteWay, and most setters act
 * only when given true, so unchecking an option changes nothing. The two waste amount properties
 * share the single decWaste field. Save sends the edited entity back to the server.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.ChargeSettingManage.Views
{
    public class VMEditChargeSetting
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VMEditChargeSetting"/> class.
        /// </summary>
        /// <param name="intChargeSettingID">The charge setting ID.</param>
        public VMEditChargeSetting(int intChargeSettingID)
        {
            // The entity comes from the server once, here; every other member reads through
            // EditedChargeSetting, so a null result would make them throw NullReferenceException.
            EditedChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByID(intChargeSettingID);
 
        }

        /// <summary>
        /// Gets or sets the edited charge setting.
        /// </summary>
        /// <value></value>
        public Model.EntityChargeSetting EditedChargeSetting { get; set; }

        #region ͸֧¼
        /// <summary>
        /// Reads as the inverse of blnAutoLateFee, but the setter only writes false when given
        /// true; assigning false leaves blnAutoLateFee unchanged.
        /// </summary>
        public bool IsLateFeeByHand 
        {
            get {
                return !EditedChargeSetting.blnAutoLateFee;
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.blnAutoLateFee =false;
                }
            }
        }
        #endregion
        #region ʱ
        /// <summary>
        /// Same one-way pattern as IsLateFeeByHand: true clears blnAlwaysOnePeriod, and false
        /// leaves it as it is.
        /// </summary>
        public bool IsByDays
        {
            get
            {
                return !EditedChargeSetting.blnAlwaysOnePeriod;
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.blnAlwaysOnePeriod = false;
                }
            }
        }
        #endregion
        #region ܷ
        public bool IsChargeSettingNameExist() 
        {
            // Asks the server about the name being edited, passing the apartment from
            // Gloabal.intApartmentInfoID and this record's own ID along with it.
            return Gloabal.ApartmentServer.ChargeSetting_IsNameExist(Gloabal.intApartmentInfoID, EditedChargeSetting.strChargeName, EditedChargeSetting.intChargeSettingID);
        }
        #endregion
        #region ӿʼʱ
        public bool blnChargeBeginDate 
        {
            get { return !EditedChargeSetting.blnChargeFromEndDate; }
            // Unlike the one-way flags above, this setter writes both true and false, always
            // storing the inverse of the value.
            set { EditedChargeSetting.blnChargeFromEndDate = !value; }
        }
        #endregion 
        #region ܷ

        /// <summary>
        /// A null intPeriodType counts as Current (1), so a setting without a period type shows
        /// Current checked and Previous and Next unchecked. Any value other than 1, 2 or 3 leaves
        /// all three unchecked.
        /// </summary>
        public bool PeriodType_Current
        {
            get
            {
                if (!EditedChargeSetting.intPeriodType.HasValue)
                {
                    return true;
                }
                else
                {
                    return EditedChargeSetting.intPeriodType.Value == 1;
                }
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.intPeriodType = 1;
                }
            }
        }
        public bool PeriodType_Previous
        {
            get
            {
                if (!EditedChargeSetting.intPeriodType.HasValue)
                {
                    return false;
                }
                else
                {
                    return EditedChargeSetting.intPeriodType.Value == 2;
                }
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.intPeriodType = 2;
                }
            }
        }
        public bool PeriodType_Next
        {
            get
            {
                if (!EditedChargeSetting.intPeriodType.HasValue)
                {
                    return false;
                }
                else
                {
                    return EditedChargeSetting.intPeriodType.Value == 3;
                }
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.intPeriodType = 3;
                }
            }
        }
        #endregion
        public Visibility OptionVisibility
        {
            // Only charge type 1 shows the extra options; every other type, including 0, collapses
            // them. The value is computed on each read.
            get { return EditedChargeSetting.intChargeType == 1 ? Visibility.Visible : Visibility.Collapsed; }
        }
        /// <summary>
        /// intWasteWay codes 1, 2 and 3 map to Fixed, Percent and Hand. Unlike the period type, a
        /// null value leaves all three unchecked.
        /// </summary>
        public bool IsWasteWay_Fixed
        {
            get
            {
                if (!EditedChargeSetting.intWasteWay.HasValue)
                {
                    return false;
                }
                else
                {
                    return
                        EditedChargeSetting.intWasteWay == 1 ? true : false;
                }
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.intWasteWay = 1;
                }
            }
        }

        public bool IsWasteWay_Percent
        {
            get
            {
                if (!EditedChargeSetting.intWasteWay.HasValue)
                {
                    return false;
                }
                else
                {
                    return
                        EditedChargeSetting.intWasteWay == 2 ? true : false;
                }
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.intWasteWay = 2;
                }
            }
        }

        public bool IsWasteWay_Hand
        {
            get
            {
                if (!EditedChargeSetting.intWasteWay.HasValue)
                {
                    return false;
                }
                else
                {
                    return
                        EditedChargeSetting.intWasteWay == 3 ? true : false;
                }
            }
            set
            {
                if (value)
                {
                    EditedChargeSetting.intWasteWay = 3;
                }
            }
        }

        /// <summary>
        /// decWaste_Percent and decWaste_Fixed both expose the one decWaste field, each only while
        /// its waste way is selected. For example, with intWasteWay 2 and decWaste 5,
        /// decWaste_Percent returns 5 and decWaste_Fixed returns null.
        /// </summary>
        public decimal? decWaste_Percent
        {
            get
            {
                if (IsWasteWay_Percent)
                {
                    return EditedChargeSetting.decWaste;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // An assignment made while a different waste way is selected is ignored. Assigning
                // null while Percent is selected throws InvalidOperationException from
                // value.Value.
                if (IsWasteWay_Percent)
                {
                    EditedChargeSetting.decWaste = value.Value;
                }
            }
        }

        public decimal? decWaste_Fixed
        {
            get
            {
                if (IsWasteWay_Fixed)
                {
                    return EditedChargeSetting.decWaste;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Mirrors the Percent setter: the value is written only when Fixed is selected,
                // and assigning null then throws.
                if (IsWasteWay_Fixed)
                {
                    EditedChargeSetting.decWaste = value.Value;
                }
            }
        }

        public void Save()
        {
            // Sends the whole entity with the real name of the signed-in user. The name check
            // should be run before this, because Save does not call it.
            Gloabal.ApartmentServer.ChargeSetting_Update(Gloabal.LoginUser.strRealName, EditedChargeSetting);
        }
    }
}
