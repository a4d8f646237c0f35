/*
 * Keeps one client of a house as a record that reports its own changes. The constructor gives
 * ModelBase the client table and key names. Every setter stores its value and calls
 * OnPropertyChanged with the property name only when the value really differs. The record holds
 * contact data, three nullable numeric inputs, two free texts, bank details and an optional
 * contract end date, and none of them is validated here. The house link is a plain int, so nothing
 * stops several clients from sharing one house, and within this class blnIsLiving is the one field
 * that marks which of them lives there.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户（住户）(TblClient): a resident of a house; blnIsLiving marks the one currently living there.
    /// </summary>
    public class EntityClient : ModelBase
    {
        /// <summary>
        /// The key string matches intClientID and has to be renamed together with it.
        /// </summary>
        public EntityClient() : base("TblClient", "intClientID") { }

        private int _intClientID;
        private int _intHouseID;
        private string _strClientName;
        private string _strPhone;
        private string _strSMPhone;
        private string _strIdentity;
        private string _strClientMemo;
        private bool _blnIsLiving;
        private int? _intCompanyID;
        private decimal? _decPopulation;
        private decimal? _decCustomData1;
        private decimal? _decCustomData2;
        private string _strCustomText1;
        private string _strCustomText2;
        private string _strBankCode;
        private string _strBankAccount;
        private DateTime? _dtmContractEndDate;

        /// <summary>
        /// 客户ID
        /// </summary>
        public int intClientID
        {
            get { return _intClientID; }
            set
            {
                // The equality guard leaves an unchanged id silent, so only a real change is
                // reported.
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
                }
            }
        }

        /// <summary>
        /// 所属房屋ID
        /// </summary>
        public int intHouseID
        {
            get { return _intHouseID; }
            set
            {
                // When left unset, the house link stays 0. Moving a client to another house is
                // just a change of this int and raises one notification.
                if (_intHouseID != value)
                {
                    _intHouseID = value;
                    base.OnPropertyChanged("intHouseID");
                }
            }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string strClientName
        {
            get { return _strClientName; }
            set
            {
                // Names are stored as given. Duplicates and empty names are not rejected here.
                if (_strClientName != value)
                {
                    _strClientName = value;
                    base.OnPropertyChanged("strClientName");
                }
            }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string strPhone
        {
            get { return _strPhone; }
            set
            {
                // Any text is accepted, with no format check.
                if (_strPhone != value)
                {
                    _strPhone = value;
                    base.OnPropertyChanged("strPhone");
                }
            }
        }

        /// <summary>
        /// 短信号码：empty or 11 digits
        /// </summary>
        public string strSMPhone
        {
            get { return _strSMPhone; }
            set
            {
                // The empty-or-11-digit rule is not enforced by this setter. Any string, including
                // null, is stored.
                if (_strSMPhone != value)
                {
                    _strSMPhone = value;
                    base.OnPropertyChanged("strSMPhone");
                }
            }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string strIdentity
        {
            get { return _strIdentity; }
            set
            {
                // The identity number is not checked for length or format.
                if (_strIdentity != value)
                {
                    _strIdentity = value;
                    base.OnPropertyChanged("strIdentity");
                }
            }
        }

        /// <summary>
        /// 备注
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
        /// 是否当前在住
        /// </summary>
        public bool blnIsLiving
        {
            get { return _blnIsLiving; }
            set
            {
                // Nothing here clears blnIsLiving on other clients of the same house. Setting it
                // to true on one client leaves the others as they were.
                if (_blnIsLiving != value)
                {
                    _blnIsLiving = value;
                    base.OnPropertyChanged("blnIsLiving");
                }
            }
        }

        /// <summary>
        /// 工作单位：the intTextValueID of a company config
        /// </summary>
        public int? intCompanyID
        {
            get { return _intCompanyID; }
            set
            {
                // Null and an id are distinct values. Clearing an unset company is silent.
                if (_intCompanyID != value)
                {
                    _intCompanyID = value;
                    base.OnPropertyChanged("intCompanyID");
                }
            }
        }

        /// <summary>
        /// 人口数 (an input count for charges)
        /// </summary>
        public decimal? decPopulation
        {
            get { return _decPopulation; }
            set
            {
                // Nullable decimals allow fractional inputs such as 2.5, and they keep null apart
                // from 0. Assigning 0 over null raises a change.
                if (_decPopulation != value)
                {
                    _decPopulation = value;
                    base.OnPropertyChanged("decPopulation");
                }
            }
        }

        /// <summary>
        /// 自定义数据1 (an input count for charges)
        /// </summary>
        public decimal? decCustomData1
        {
            get { return _decCustomData1; }
            set
            {
                // Decimal equality ignores scale, so 3.0 over a stored 3 counts as no change.
                if (_decCustomData1 != value)
                {
                    _decCustomData1 = value;
                    base.OnPropertyChanged("decCustomData1");
                }
            }
        }

        /// <summary>
        /// 自定义数据2 (an input count for charges)
        /// </summary>
        public decimal? decCustomData2
        {
            get { return _decCustomData2; }
            set
            {
                // This field behaves like decCustomData1: nullable, unchecked, and notified only
                // on a real change.
                if (_decCustomData2 != value)
                {
                    _decCustomData2 = value;
                    base.OnPropertyChanged("decCustomData2");
                }
            }
        }

        /// <summary>
        /// 自定义文本1
        /// </summary>
        public string strCustomText1
        {
            get { return _strCustomText1; }
            set
            {
                // The two free texts are independent strings. Null and empty count as different
                // values.
                if (_strCustomText1 != value)
                {
                    _strCustomText1 = value;
                    base.OnPropertyChanged("strCustomText1");
                }
            }
        }

        /// <summary>
        /// 自定义文本2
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
        /// 银行代码
        /// </summary>
        public string strBankCode
        {
            get { return _strBankCode; }
            set
            {
                // Bank code and account are stored as plain strings without any format check.
                if (_strBankCode != value)
                {
                    _strBankCode = value;
                    base.OnPropertyChanged("strBankCode");
                }
            }
        }

        /// <summary>
        /// 银行账号
        /// </summary>
        public string strBankAccount
        {
            get { return _strBankAccount; }
            set
            {
                // Assigning the same account text again raises no notification.
                if (_strBankAccount != value)
                {
                    _strBankAccount = value;
                    base.OnPropertyChanged("strBankAccount");
                }
            }
        }

        /// <summary>
        /// 合同到期时间
        /// </summary>
        public DateTime? dtmContractEndDate
        {
            get { return _dtmContractEndDate; }
            set
            {
                // A null value means no end date is set. Two non-null values are compared by ticks
                // only, so the same instant with a different DateTimeKind counts as no change.
                if (_dtmContractEndDate != value)
                {
                    _dtmContractEndDate = value;
                    base.OnPropertyChanged("dtmContractEndDate");
                }
            }
        }
    }
}
