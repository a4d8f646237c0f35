/*
 * Holds the twelve display labels the client shows for configurable house fields, each a plain
 * get/set string property over a private field. The constructor fills every label with a built-in
 * Chinese default, and Gloabal.objDisplayAlias overwrites single labels with names parsed from a
 * server system variable, so any label that variable does not name keeps its default.
 */
using Model;
namespace Client
{
    public class DisplayAlias
    {
        private string _decCustomData1;
        private string _decCustomData2;
        private string _decInsideArea;
        private string _decSharedArea;
        private string _strIdentity;
        private string _decPopulation;
        private string _strBankCode;
        private string _strBankAccount;
        private string _intFloor;
        private string _intCompanyID;
        private string _strCustomText1;
        private string _strCustomText2;


        /// <summary>
        /// Defaults are assigned through the properties rather than the fields. They are what the
        /// client shows when the server holds no alias variable or the variable names no
        /// replacement. Each label matches a numbered case in Gloabal.objDisplayAlias, from 1 for
        /// decCustomData1 through 12 for strCustomText2.
        /// </summary>
        public DisplayAlias()
        {
            decCustomData1 = "数据A";
            decCustomData2 = "数据B";
            decInsideArea = "套内面积";
            decSharedArea = "公摊面积";
            strIdentity = "身份证号";
            decPopulation = "人口数";
            strBankCode = "代扣银行代码";
            strBankAccount = "代扣银行帐号";
            intFloor = "楼层";
            intCompanyID = "所在公司";
            strCustomText1 = "文本A";
            strCustomText2 = "文本B";
        }

        /// <summary>
        /// Property names keep their type prefixes, but every one holds label text, not a number.
        /// </summary>
        public string decCustomData1
        {
            get { return _decCustomData1; }
            set { _decCustomData1 = value; }
        }

        public string decCustomData2
        {
            get { return _decCustomData2; }
            set { _decCustomData2 = value; }
        }

        public string decInsideArea
        {
            get { return _decInsideArea; }
            set { _decInsideArea = value; }
        }

        public string decSharedArea
        {
            get { return _decSharedArea; }
            set { _decSharedArea = value; }
        }
        public string strIdentity
        {
            get { return _strIdentity; }
            set { _strIdentity = value; }
        }
        public string decPopulation
        {
            get { return _decPopulation; }
            set { _decPopulation = value; }
        }
        public string strBankCode
        {
            get { return _strBankCode; }
            set { _strBankCode = value; }
        }
        public string strBankAccount
        {
            get { return _strBankAccount; }
            set { _strBankAccount = value; }
        }
        public string intFloor
        {
            get { return _intFloor; }
            set { _intFloor = value; }
        }
        public string intCompanyID
        {
            get { return _intCompanyID; }
            set { _intCompanyID = value; }
        }
        public string strCustomText1
        {
            get { return _strCustomText1; }
            set { _strCustomText1 = value; }
        }
        public string strCustomText2
        {
            get { return _strCustomText2; }
            set { _strCustomText2 = value; }
        }
    }
}
