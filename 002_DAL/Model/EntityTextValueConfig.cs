namespace Model
{
    /// <summary>
    /// 文本-值配置：one entry of a pick list (pay ways, house statuses, companies, phrases ...). intConfigType says
    /// which list; intValue is the code stored where the entry is chosen, strText is what is shown.
    /// </summary>
    public class EntityTextValueConfig : ModelBase
    {
        public EntityTextValueConfig() : base("TblTextValueConfig", "intTextValueID") { }

        /// <summary>
        /// 配置类型 (intConfigType). Travels over WCF by member name; the database holds the number.
        /// </summary>
        public enum EnumConfigType
        {
            /// <summary>
            /// 房屋状态
            /// </summary>
            BuildingStatus = 1,
            /// <summary>
            /// 客户所在单位, per estate; a client's company id is the row's intTextValueID
            /// </summary>
            CompanyOrgnization = 2,
            /// <summary>
            /// 收款方式; intValue is the pay way stored on a charge, 1 = 现金
            /// </summary>
            CashWay = 3,
            /// <summary>
            /// 家庭成员与户主的关系
            /// </summary>
            家庭关系 = 4,
            /// <summary>
            /// 车位状态
            /// </summary>
            ParkInfoStatus = 5,
            /// <summary>
            /// 客服登记的来访方式
            /// </summary>
            VisitWay = 6,
            /// <summary>
            /// 客服登记的服务类型
            /// </summary>
            ServiceType = 7,
            /// <summary>
            /// 客服回访的评价等级
            /// </summary>
            CustomerServiceReviewGrade = 8,
            /// <summary>
            /// 客服登记时可选的提醒用语, per estate
            /// </summary>
            提醒用语_客服登记 = 9,
            /// <summary>
            /// 客服经理处理时可选的提醒用语, per estate
            /// </summary>
            提醒用语_客服经理处理 = 10,
            /// <summary>
            /// 经理复核 (回访) 时可选的提醒用语, per estate
            /// </summary>
            提醒用语_经理复核 = 11,
            /// <summary>
            /// 催费短信模板, one per estate
            /// </summary>
            SMSTemplate = 12
        }

        private int _intTextValueID;
        private int _intConfigType;
        private int _intValue;
        private string _strText;
        private int? _intApartmentInfoID;

        public int intTextValueID
        {
            get { return _intTextValueID; }
            set
            {
                if (_intTextValueID != value)
                {
                    _intTextValueID = value;
                    base.OnPropertyChanged("intTextValueID");
                }
            }
        }

        /// <summary>
        /// 配置类型 (EnumConfigType)
        /// </summary>
        public int intConfigType
        {
            get { return _intConfigType; }
            set
            {
                if (_intConfigType != value)
                {
                    _intConfigType = value;
                    base.OnPropertyChanged("intConfigType");
                }
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        public int intValue
        {
            get { return _intValue; }
            set
            {
                if (_intValue != value)
                {
                    _intValue = value;
                    base.OnPropertyChanged("intValue");
                }
            }
        }

        /// <summary>
        /// 显示文本
        /// </summary>
        public string strText
        {
            get { return _strText; }
            set
            {
                if (_strText != value)
                {
                    _strText = value;
                    base.OnPropertyChanged("strText");
                }
            }
        }

        /// <summary>
        /// 所属小区；null = a list shared by all estates
        /// </summary>
        public int? intApartmentInfoID
        {
            get { return _intApartmentInfoID; }
            set
            {
                if (_intApartmentInfoID != value)
                {
                    _intApartmentInfoID = value;
                    base.OnPropertyChanged("intApartmentInfoID");
                }
            }
        }
    }
}
