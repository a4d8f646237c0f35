/*
 * Holds one imported house-and-client row in twenty fields. Each property stores a new value and
 * calls the base's OnPropertyChanged with its own name only when that value differs from the
 * stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 导入客户的一行 (ImportClientInfo → House_ImportClient): a house and its living client read from Excel.
    /// </summary>
    public class ViewClientImport : ModelBase
    {
        /// <summary>
        /// Every field here is a string or a nullable number, so all start as null. A value that is
        /// never assigned stays null instead of becoming 0.
        /// </summary>
        public ViewClientImport() { }

        private string _strBuildingName;
        private string _strHouseCode;
        private string _strClientName;
        /// <summary>
        /// The three areas are independent nullable values, and nothing here checks that floor area
        /// equals inside plus shared area. A row with 100, 80 and 15 is held exactly as given.
        /// </summary>
        private decimal? _decFloorArea;
        private decimal? _decInsideArea;
        private decimal? _decSharedArea;
        private int? _intFloor;
        private string _strIdentity;
        private string _strPhone;
        /// <summary>
        /// Population is a decimal? rather than an int, so a value such as 2.5 is kept as given and
        /// not rounded here.
        /// </summary>
        private decimal? _decPopulation;
        private string _strSMPhone;
        /// <summary>
        /// Company and building status are held only as int? keys, not as text. A null key stays
        /// null, and nothing in this class maps it to a name or checks that it exists.
        /// </summary>
        private int? _intCompanyID;
        private string _strMemo;
        private decimal? _decCustomData1;
        private decimal? _decCustomData2;
        /// <summary>
        /// Bank code and account are strings, so their characters are kept exactly as assigned,
        /// including leading zeros as in 0012, which a numeric type would lose.
        /// </summary>
        private string _strBankCode;
        private string _strBankAccount;
        private int? _intBuildingStatus;
        private string _strCustomText1;
        private string _strCustomText2;

        /// <summary>
        /// 楼宇名称 (A)
        /// </summary>
        public string strBuildingName
        {
            get { return _strBuildingName; }
            set
            {
                // Each successful change makes its own call, so filling a new row with twenty
                // differing values produces twenty OnPropertyChanged calls, one per property.
                if (_strBuildingName != value)
                {
                    _strBuildingName = value;
                    base.OnPropertyChanged("strBuildingName");
                }
            }
        }

        /// <summary>
        /// 客户编号 (B)
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                // Strings compare by content, so reading the same code again into a new string
                // object does not notify. A code with a trailing space is a different value and
                // does.
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 客户名称 (C)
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
        /// 建筑面积 (D)
        /// </summary>
        public decimal? decFloorArea
        {
            get { return _decFloorArea; }
            set
            {
                // Numeric decimal equality applies: with 88.00 stored, assigning 88 compares equal
                // and the stored 88.00 is kept.
                if (_decFloorArea != value)
                {
                    _decFloorArea = value;
                    base.OnPropertyChanged("decFloorArea");
                }
            }
        }

        /// <summary>
        /// 套内面积 (E)
        /// </summary>
        public decimal? decInsideArea
        {
            get { return _decInsideArea; }
            set
            {
                if (_decInsideArea != value)
                {
                    _decInsideArea = value;
                    base.OnPropertyChanged("decInsideArea");
                }
            }
        }

        /// <summary>
        /// 公摊面积 (F)
        /// </summary>
        public decimal? decSharedArea
        {
            get { return _decSharedArea; }
            set
            {
                if (_decSharedArea != value)
                {
                    _decSharedArea = value;
                    base.OnPropertyChanged("decSharedArea");
                }
            }
        }

        /// <summary>
        /// 楼层 (G)
        /// </summary>
        public int? intFloor
        {
            get { return _intFloor; }
            set
            {
                if (_intFloor != value)
                {
                    _intFloor = value;
                    base.OnPropertyChanged("intFloor");
                }
            }
        }

        /// <summary>
        /// 身份证号 (H)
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
        /// 电话 (I)
        /// </summary>
        public string strPhone
        {
            get { return _strPhone; }
            set
            {
                if (_strPhone != value)
                {
                    _strPhone = value;
                    base.OnPropertyChanged("strPhone");
                }
            }
        }

        /// <summary>
        /// 人口数 (J)
        /// </summary>
        public decimal? decPopulation
        {
            get { return _decPopulation; }
            set
            {
                // Assigning 3 over 3.0 is silent for the same numeric reason. Null over 3
                // notifies, because the lifted != treats null and a value as different.
                if (_decPopulation != value)
                {
                    _decPopulation = value;
                    base.OnPropertyChanged("decPopulation");
                }
            }
        }

        /// <summary>
        /// 短信号码 (K)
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
        /// 工作单位 intTextValueID (L)
        /// </summary>
        public int? intCompanyID
        {
            get { return _intCompanyID; }
            set
            {
                if (_intCompanyID != value)
                {
                    _intCompanyID = value;
                    base.OnPropertyChanged("intCompanyID");
                }
            }
        }

        /// <summary>
        /// 备注 (M)
        /// </summary>
        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                // An empty memo and a null memo are different values, so switching between them
                // notifies even though both hold no text.
                if (_strMemo != value)
                {
                    _strMemo = value;
                    base.OnPropertyChanged("strMemo");
                }
            }
        }

        /// <summary>
        /// 自定义数据1 (N)
        /// </summary>
        public decimal? decCustomData1
        {
            get { return _decCustomData1; }
            set
            {
                if (_decCustomData1 != value)
                {
                    _decCustomData1 = value;
                    base.OnPropertyChanged("decCustomData1");
                }
            }
        }

        /// <summary>
        /// 自定义数据2 (O)
        /// </summary>
        public decimal? decCustomData2
        {
            get { return _decCustomData2; }
            set
            {
                // Each setter passes its own literal name. A setter copied for a new column
                // without changing this literal would report the wrong property.
                if (_decCustomData2 != value)
                {
                    _decCustomData2 = value;
                    base.OnPropertyChanged("decCustomData2");
                }
            }
        }

        /// <summary>
        /// 银行代码 (P)
        /// </summary>
        public string strBankCode
        {
            get { return _strBankCode; }
            set
            {
                if (_strBankCode != value)
                {
                    _strBankCode = value;
                    base.OnPropertyChanged("strBankCode");
                }
            }
        }

        /// <summary>
        /// 银行账号 (Q)
        /// </summary>
        public string strBankAccount
        {
            get { return _strBankAccount; }
            set
            {
                if (_strBankAccount != value)
                {
                    _strBankAccount = value;
                    base.OnPropertyChanged("strBankAccount");
                }
            }
        }

        /// <summary>
        /// 入住状态 intValue (R)
        /// </summary>
        public int? intBuildingStatus
        {
            get { return _intBuildingStatus; }
            set
            {
                // Assigning 0 over null notifies, since 0 is a value and null is not. The int?
                // keeps "not given" apart from status 0.
                if (_intBuildingStatus != value)
                {
                    _intBuildingStatus = value;
                    base.OnPropertyChanged("intBuildingStatus");
                }
            }
        }

        /// <summary>
        /// 自定义文本1 (S)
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
        /// 自定义文本2 (T)
        /// </summary>
        public string strCustomText2
        {
            get { return _strCustomText2; }
            set
            {
                if (_strCustomText2 != value)
                {
                    // Like every setter here, this one makes no call when the same text is
                    // assigned again. Filling a row twice from identical values notifies only the
                    // first time.
                    _strCustomText2 = value;
                    base.OnPropertyChanged("strCustomText2");
                }
            }
        }
    }
}
