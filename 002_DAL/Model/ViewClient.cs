/*
 * Holds one client list row in seventeen fields. Each field is exposed through a property whose
 * setter stores the new value and calls the base's OnPropertyChanged with that property's name,
 * but only when the value differs from the stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户列表行 (Client_GetViewList): a client with its house, building and account.
    /// </summary>
    public class ViewClient : ModelBase
    {
        /// <summary>
        /// Every field keeps its default. The two int IDs start at 0, and the strings and nullable
        /// values start at null, so a fresh instance looks like a row with IDs 0 until both are
        /// assigned.
        /// </summary>
        public ViewClient() { }

        /// <summary>
        /// Only the setters write these fields; the setter is what makes the OnPropertyChanged
        /// call. Writing a field directly, even inside this class, stores the value without that
        /// call.
        /// </summary>
        private int _intClientID;
        private int _intHouseID;
        private string _strBuildingName;
        private string _strHouseCode;
        private string _strClientName;
        private int? _intFloor;
        private string _strContactPhone;
        private string _strSMPhone;
        private decimal? _decFloorArea;
        private string _strBuildingStatus;
        private string _strCurrentSettingName;
        private decimal? _decClientAccount;
        private string _strIdentity;
        private string _strClientMemo;
        private string _strCustomText1;
        private string _strCustomText2;
        /// <summary>
        /// Nullable, so a client without a contract end date holds null instead of
        /// DateTime.MinValue, and the two cases stay distinct.
        /// </summary>
        private DateTime? _dtmContractEndDate;

        /// <summary>
        /// 客户ID
        /// </summary>
        public int intClientID
        {
            get { return _intClientID; }
            set
            {
                // The guard keeps a repeated assignment silent. Setting 5 while 5 is stored
                // neither writes the field nor calls OnPropertyChanged, so reloading a row with
                // unchanged data makes no calls.
                if (_intClientID != value)
                {
                    _intClientID = value;
                    // The string passed must match the property name exactly. Nothing ties this
                    // literal to the member, so renaming the property means changing the literal
                    // by hand as well.
                    base.OnPropertyChanged("intClientID");
                }
            }
        }

        /// <summary>
        /// 房屋ID
        /// </summary>
        public int intHouseID
        {
            get { return _intHouseID; }
            set
            {
                if (_intHouseID != value)
                {
                    _intHouseID = value;
                    base.OnPropertyChanged("intHouseID");
                }
            }
        }

        /// <summary>
        /// 楼宇名称
        /// </summary>
        public string strBuildingName
        {
            get { return _strBuildingName; }
            set
            {
                // String != compares contents, not references. A new string with the same
                // characters counts as no change. Null and an empty string differ, so switching
                // between them does notify.
                if (_strBuildingName != value)
                {
                    _strBuildingName = value;
                    base.OnPropertyChanged("strBuildingName");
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
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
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
                if (_strClientName != value)
                {
                    _strClientName = value;
                    base.OnPropertyChanged("strClientName");
                }
            }
        }

        /// <summary>
        /// 楼层
        /// </summary>
        public int? intFloor
        {
            get { return _intFloor; }
            set
            {
                // This is a lifted comparison on int?. Null over null is equal and stays silent,
                // while null over 3 or 3 over null counts as a change and notifies.
                if (_intFloor != value)
                {
                    _intFloor = value;
                    base.OnPropertyChanged("intFloor");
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
        /// 建筑面积
        /// </summary>
        public decimal? decFloorArea
        {
            get { return _decFloorArea; }
            set
            {
                // Decimal equality is numeric and ignores scale. With 120.5 stored, assigning
                // 120.50 compares equal, so the field keeps 120.5 and no notification is made; the
                // stored scale stays that of the first value.
                if (_decFloorArea != value)
                {
                    _decFloorArea = value;
                    base.OnPropertyChanged("decFloorArea");
                }
            }
        }

        /// <summary>
        /// 入住状态（文字）
        /// </summary>
        public string strBuildingStatus
        {
            get { return _strBuildingStatus; }
            set
            {
                if (_strBuildingStatus != value)
                {
                    _strBuildingStatus = value;
                    base.OnPropertyChanged("strBuildingStatus");
                }
            }
        }

        /// <summary>
        /// 收费项目（当前收费设置名称）
        /// </summary>
        public string strCurrentSettingName
        {
            get { return _strCurrentSettingName; }
            set
            {
                if (_strCurrentSettingName != value)
                {
                    _strCurrentSettingName = value;
                    base.OnPropertyChanged("strCurrentSettingName");
                }
            }
        }

        /// <summary>
        /// 帐户余额
        /// </summary>
        public decimal? decClientAccount
        {
            get { return _decClientAccount; }
            set
            {
                // For this nullable balance, null and 0 are different values, so clearing a 0
                // balance to null notifies. Assigning 0.00 over 0 is equal and does not.
                if (_decClientAccount != value)
                {
                    _decClientAccount = value;
                    base.OnPropertyChanged("decClientAccount");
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
        /// 自定义文本1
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
        /// 合同到期时间
        /// </summary>
        public DateTime? dtmContractEndDate
        {
            get { return _dtmContractEndDate; }
            set
            {
                // DateTime equality compares ticks only. A value that differs from the stored one
                // only in Kind, such as local versus UTC with the same ticks, counts as equal and
                // is not stored.
                if (_dtmContractEndDate != value)
                {
                    _dtmContractEndDate = value;
                    base.OnPropertyChanged("dtmContractEndDate");
                }
            }
        }
    }
}
