/*
 * Holds one receivable line for the charge screen and its lists and reports. Each line carries the
 * client's details and balance, the fee setting and its type, and the relation or open unpaid row
 * it came from. It also carries the period, the unit price, count and meter readings, and the
 * amount due with its late fee and exemption. Every property is a plain field behind a setter that
 * compares the new value with the stored one and calls the base OnPropertyChanged with the
 * property's own name only when they differ, so assigning the same value again raises nothing.
 * Clone passes the item to ModelBaseExtensions.Clone, and EnumChargetype names the integers kept
 * in intChargeType.
 */
using System;
using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// 应收项目: one item a client owes (generated from a relation, an open EntityUnCharge row, or added on the charge screen), with the client's data for lists and reports.
    /// </summary>
    public class ViewChargeItem : ModelBase
    {
        /// <summary>
        /// Sets no field itself, so a new item starts with every string and nullable member null,
        /// intChargeSettingID and intChargeType at 0, and decClientAccount, decMoney, decLateFee
        /// and decExemptMoney at 0m until a caller assigns them.
        /// </summary>
        public ViewChargeItem() : base() { }

        /// <summary>
        /// The nullable setters use the lifted != operator, so a change from null to 5 or from 5 to
        /// null counts as a change and notifies, while null to null does not.
        /// </summary>
        private int? _intClientID;
        private string _strHouseCode;
        private string _strClientName;
        private decimal? _decFloorArea;
        private string _strContactPhone;
        private string _strSMPhone;
        private string _strClientMemo;
        private string _strCustomText1;
        private string _strCustomText2;
        /// <summary>
        /// Not nullable, unlike the floor area, so an item that has no client still reads a balance
        /// of 0m rather than no value.
        /// </summary>
        private decimal _decClientAccount;
        /// <summary>
        /// A plain int, so an item whose setting was never assigned reads 0; that is a different
        /// value from the -1 used for a prepayment with no fee.
        /// </summary>
        private int _intChargeSettingID;
        private string _strSettingName;
        /// <summary>
        /// Holds an EnumChargetype value as an int; the default 0 matches no member, so code that
        /// maps this field to a name or Description has to handle 0 until the field is set.
        /// </summary>
        private int _intChargeType;
        /// <summary>
        /// The relation ID and the unpaid-row ID are independent nullable fields; the class neither
        /// requires one of them nor stops both from being set.
        /// </summary>
        private int? _intClientChargeSettingRelationID;
        private int? _intUnChargeID;
        private DateTime? _dtmStartDate;
        private DateTime? _dtmEndDate;
        /// <summary>
        /// The price, count and reading fields are only stored; nothing here derives decCount or
        /// decMoney from the readings, the multiplier or the waste, so a caller that changes one of
        /// them has to set the dependent amounts too.
        /// </summary>
        private decimal? _decUnitPrice;
        private decimal? _decCount;
        private int? _intMeterID;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;
        /// <summary>
        /// The three money fields are non-nullable, so a missing amount reads 0m rather than null.
        /// </summary>
        private decimal _decMoney;
        private decimal _decLateFee;
        private decimal _decExemptMoney;
        private string _strMemo;

        /// <summary>
        /// null for an outer payer's items
        /// </summary>
        public int? intClientID
        {
            get { return _intClientID; }
            set
            {
                // Comparing before assigning is what keeps a repeated assignment of the same value
                // from raising a notification.
                if (_intClientID != value)
                {
                    _intClientID = value;
                    // The string has to match the property name exactly, because listeners receive
                    // only this name; if the property is renamed, this literal has to change with
                    // it.
                    base.OnPropertyChanged("intClientID");
                }
            }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                // String != compares content, so an equal string held in another instance raises
                // nothing; null and the empty string count as different values, so switching
                // between them notifies even though both display as blank.
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// Follows the same compare-then-notify pattern; the value is kept exactly as assigned,
        /// with no trimming or checks.
        /// </summary>
        public string strClientName
        {
            get { return _strClientName; }
            set
            {
                if (_strClientName != value)
                {
                    _strClientName = value;
                    base.OnPropertyChanged("strClientName");
                }
            }
        }

        /// <summary>
        /// 建筑面积
        /// </summary>
        public decimal? decFloorArea
        {
            get { return _decFloorArea; }
            set
            {
                // The decimal comparison ignores scale, so assigning 80.0m over a stored 80m
                // raises nothing and keeps 80m, which still prints as "80" through
                // decimal.ToString(); null and 0m are different values and do notify.
                if (_decFloorArea != value)
                {
                    _decFloorArea = value;
                    base.OnPropertyChanged("decFloorArea");
                }
            }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string strContactPhone
        {
            get { return _strContactPhone; }
            set
            {
                if (_strContactPhone != value)
                {
                    _strContactPhone = value;
                    base.OnPropertyChanged("strContactPhone");
                }
            }
        }

        /// <summary>
        /// 短信号码
        /// </summary>
        public string strSMPhone
        {
            get { return _strSMPhone; }
            set
            {
                if (_strSMPhone != value)
                {
                    _strSMPhone = value;
                    base.OnPropertyChanged("strSMPhone");
                }
            }
        }

        /// <summary>
        /// 客户备注
        /// </summary>
        public string strClientMemo
        {
            get { return _strClientMemo; }
            set
            {
                if (_strClientMemo != value)
                {
                    _strClientMemo = value;
                    base.OnPropertyChanged("strClientMemo");
                }
            }
        }

        /// <summary>
        /// Free text stored as assigned; the class gives it no meaning or length limit.
        /// </summary>
        public string strCustomText1
        {
            get { return _strCustomText1; }
            set
            {
                if (_strCustomText1 != value)
                {
                    _strCustomText1 = value;
                    base.OnPropertyChanged("strCustomText1");
                }
            }
        }

        /// <summary>
        /// Same as strCustomText1: any string, including null, is accepted without checks.
        /// </summary>
        public string strCustomText2
        {
            get { return _strCustomText2; }
            set
            {
                if (_strCustomText2 != value)
                {
                    _strCustomText2 = value;
                    base.OnPropertyChanged("strCustomText2");
                }
            }
        }

        /// <summary>
        /// 帐户余额 of the client
        /// </summary>
        public decimal decClientAccount
        {
            get { return _decClientAccount; }
            set
            {
                if (_decClientAccount != value)
                {
                    _decClientAccount = value;
                    base.OnPropertyChanged("decClientAccount");
                }
            }
        }

        /// <summary>
        /// -1 for a prepayment with no fee (不指定)
        /// </summary>
        public int intChargeSettingID
        {
            get { return _intChargeSettingID; }
            set
            {
                if (_intChargeSettingID != value)
                {
                    _intChargeSettingID = value;
                    base.OnPropertyChanged("intChargeSettingID");
                }
            }
        }

        /// <summary>
        /// 收费项目名称
        /// </summary>
        public string strSettingName
        {
            get { return _strSettingName; }
            set
            {
                if (_strSettingName != value)
                {
                    _strSettingName = value;
                    base.OnPropertyChanged("strSettingName");
                }
            }
        }

        /// <summary>
        /// EnumChargetype: the setting's type 1..3, 4 预存, 5 缓交
        /// </summary>
        public int intChargeType
        {
            get { return _intChargeType; }
            set
            {
                if (_intChargeType != value)
                {
                    _intChargeType = value;
                    base.OnPropertyChanged("intChargeType");
                }
            }
        }

        /// <summary>
        /// the relation it was generated from
        /// </summary>
        public int? intClientChargeSettingRelationID
        {
            get { return _intClientChargeSettingRelationID; }
            set
            {
                if (_intClientChargeSettingRelationID != value)
                {
                    _intClientChargeSettingRelationID = value;
                    base.OnPropertyChanged("intClientChargeSettingRelationID");
                }
            }
        }

        /// <summary>
        /// the open EntityUnCharge row it comes from
        /// </summary>
        public int? intUnChargeID
        {
            get { return _intUnChargeID; }
            set
            {
                if (_intUnChargeID != value)
                {
                    _intUnChargeID = value;
                    base.OnPropertyChanged("intUnChargeID");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so assigning the same instant with a different
        /// Kind is not a change and the old value, with its Kind, is kept.
        /// </summary>
        public DateTime? dtmStartDate
        {
            get { return _dtmStartDate; }
            set
            {
                if (_dtmStartDate != value)
                {
                    _dtmStartDate = value;
                    base.OnPropertyChanged("dtmStartDate");
                }
            }
        }

        /// <summary>
        /// The class does not compare this value with dtmStartDate; an end before the start, or
        /// either date alone, is accepted as given.
        /// </summary>
        public DateTime? dtmEndDate
        {
            get { return _dtmEndDate; }
            set
            {
                if (_dtmEndDate != value)
                {
                    _dtmEndDate = value;
                    base.OnPropertyChanged("dtmEndDate");
                }
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal? decUnitPrice
        {
            get { return _decUnitPrice; }
            set
            {
                if (_decUnitPrice != value)
                {
                    _decUnitPrice = value;
                    base.OnPropertyChanged("decUnitPrice");
                }
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? decCount
        {
            get { return _decCount; }
            set
            {
                if (_decCount != value)
                {
                    _decCount = value;
                    base.OnPropertyChanged("decCount");
                }
            }
        }

        /// <summary>
        /// 抄表记录
        /// </summary>
        public int? intMeterID
        {
            get { return _intMeterID; }
            set
            {
                if (_intMeterID != value)
                {
                    // A plain ID; setting it does not load or change the readings, so decStartData
                    // and decEndData have to be assigned separately.
                    _intMeterID = value;
                    base.OnPropertyChanged("intMeterID");
                }
            }
        }

        /// <summary>
        /// 起码
        /// </summary>
        public decimal? decStartData
        {
            get { return _decStartData; }
            set
            {
                if (_decStartData != value)
                {
                    _decStartData = value;
                    base.OnPropertyChanged("decStartData");
                }
            }
        }

        /// <summary>
        /// 止码
        /// </summary>
        public decimal? decEndData
        {
            get { return _decEndData; }
            set
            {
                if (_decEndData != value)
                {
                    _decEndData = value;
                    base.OnPropertyChanged("decEndData");
                }
            }
        }

        /// <summary>
        /// 倍率
        /// </summary>
        public decimal? decTimes
        {
            get { return _decTimes; }
            set
            {
                if (_decTimes != value)
                {
                    _decTimes = value;
                    base.OnPropertyChanged("decTimes");
                }
            }
        }

        /// <summary>
        /// 损耗
        /// </summary>
        public decimal? decWaste
        {
            get { return _decWaste; }
            set
            {
                if (_decWaste != value)
                {
                    _decWaste = value;
                    base.OnPropertyChanged("decWaste");
                }
            }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal decMoney
        {
            get { return _decMoney; }
            set
            {
                if (_decMoney != value)
                {
                    // The amount is taken as given and is not recomputed from the price and count;
                    // assigning 100.00m over a stored 100m raises nothing and keeps 100m.
                    _decMoney = value;
                    base.OnPropertyChanged("decMoney");
                }
            }
        }

        /// <summary>
        /// 滞纳金
        /// </summary>
        public decimal decLateFee
        {
            get { return _decLateFee; }
            set
            {
                if (_decLateFee != value)
                {
                    // Stored apart from decMoney; the class does not add the two together or check
                    // either one for a negative value.
                    _decLateFee = value;
                    base.OnPropertyChanged("decLateFee");
                }
            }
        }

        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal decExemptMoney
        {
            get { return _decExemptMoney; }
            set
            {
                if (_decExemptMoney != value)
                {
                    // Stored as given; nothing here checks that the exemption stays within
                    // decMoney plus decLateFee.
                    _decExemptMoney = value;
                    base.OnPropertyChanged("decExemptMoney");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                if (_strMemo != value)
                {
                    _strMemo = value;
                    base.OnPropertyChanged("strMemo");
                }
            }
        }

        /// <summary>
        /// 复制: a copy without the listeners of this item (the same as ModelBaseExtensions.Clone, also reachable without using Model).
        /// </summary>
        public ViewChargeItem Clone()
        {
            // An instance method is chosen over an extension method with the same name, so
            // item.Clone() calls this method, which just returns the extension's result typed as
            // ViewChargeItem.
            return ModelBaseExtensions.Clone(this);
        }

        /// <summary>
        /// 收费类型 of an item (intChargeType).
        /// </summary>
        public enum EnumChargetype
        {
            /// <summary>
            /// The explicit numbers are the values kept in intChargeType, so renumbering or
            /// reordering the members changes which member an existing value maps to. Each
            /// Description repeats the member name and is what a reader of DescriptionAttribute
            /// gets; for example, 4 reads as 预存.
            /// </summary>
            [Description("周期性费用")]
            周期性费用 = 1,
            [Description("临时性费用")]
            临时性费用 = 2,
            [Description("押金")]
            押金 = 3,
            /// <summary>
            /// 预存 (4) and 缓交 (5) sit above the setting types 1 to 3, so a check for values 1
            /// through 3 separates setting-based items from these two.
            /// </summary>
            [Description("预存")]
            预存 = 4,
            [Description("缓交")]
            缓交 = 5
        }
    }
}
