namespace Model
{
    /// <summary>
    /// 系统变量：one company-wide setting, a fixed row per EnumSystemVariableID.
    /// </summary>
    public class EntitySystemVariable : ModelBase
    {
        public EntitySystemVariable() : base("TblSystemVariable", "intSystemVariableID") { }

        /// <summary>
        /// 系统变量编号 (intSystemVariableID of the fixed rows).
        /// </summary>
        public enum EnumSystemVariableID
        {
            /// <summary>
            /// 短信用户名
            /// </summary>
            SMSUserName = 2,
            /// <summary>
            /// 短信密码
            /// </summary>
            SMSPwd = 3,
            /// <summary>
            /// 字段别名："id-name " pairs, e.g. "3-套内 9-层"
            /// </summary>
            DisplayAlias = 4
        }

        private int _intSystemVariableID;
        private string _chvVarValue;

        public int intSystemVariableID
        {
            get { return _intSystemVariableID; }
            set
            {
                if (_intSystemVariableID != value)
                {
                    _intSystemVariableID = value;
                    base.OnPropertyChanged("intSystemVariableID");
                }
            }
        }

        /// <summary>
        /// 变量值
        /// </summary>
        public string chvVarValue
        {
            get { return _chvVarValue; }
            set
            {
                if (_chvVarValue != value)
                {
                    _chvVarValue = value;
                    base.OnPropertyChanged("chvVarValue");
                }
            }
        }
    }
}
