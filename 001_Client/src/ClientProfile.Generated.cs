/*
 * Holds the client settings (font, printer, server kind, database connection, WCF server and port)
 * and stores them as XML with XmlSerializer. Save writes every public read/write property as an
 * element to a file beside the executable. The static Read rebuilds an instance from that file, or
 * returns an empty default when the file is absent. Each property only wraps a field and checks
 * nothing on set. The XmlElement names fix the format on disk, so renaming one makes files saved
 * earlier lose that value on load.
 */
using System.IO;
using System.Xml.Serialization;

namespace Client
{
    /// <summary>
    /// 系统配置信息
    /// </summary>
    [XmlRootAttribute("ClientProfile")]
    public class ClientProfile
    {
        #region 字段和属性

        /// <summary>
        /// A const is not serialized by XmlSerializer, so this value never appears in the saved
        /// file.
        /// </summary>
        public const string DefaultPrinter = "默认打印机";

        
        private double _decNormalFontsize;
        /// <summary>
        /// 默认字体大小
        /// </summary>
        [XmlElement("decNormalFontsize")]
        public double decNormalFontsize
        {
            get { return this._decNormalFontsize; }
            set { this._decNormalFontsize = value; }
        }
        
        private string _strPrinter;
        /// <summary>
        /// 打印机名称
        /// </summary>
        [XmlElement("strPrinter")]
        public string strPrinter
        {
            get { return this._strPrinter; }
            set { this._strPrinter = value; }
        }

        /// <summary>
        /// XmlSerializer writes enum members by name, not by number. Renaming a member stops files
        /// that use it from loading, while renumbering does not change the XML. No member has the
        /// value 0, yet a new profile starts with 0 here.
        /// </summary>
        public enum EnumServerType
        { 
            Internet=1,
            LocalNetwork=2,
            SingleComputer=3
        }

        /// <summary>
        /// Stored under the element name EnumServerType, which differs in case from the property
        /// name; saved files depend on that exact spelling.
        /// </summary>
        private ClientProfile.EnumServerType _enumServerType;
        /// <summary>
        /// 服务器类型
        /// </summary>
        [XmlElement("EnumServerType")]
        public ClientProfile.EnumServerType enumServerType
        {
            get { return this._enumServerType; }
            set { this._enumServerType = value; }
        }
        
        private string _strDbServer;
        /// <summary>
        /// 服务器数据库服务器
        /// </summary>
        [XmlElement("strDbServer")]
        public string strDbServer
        {
            get { return this._strDbServer; }
            set { this._strDbServer = value; }
        }
        
        private string _strDbName;
        /// <summary>
        /// 服务器数据库名称
        /// </summary>
        [XmlElement("strDbName")]
        public string strDbName
        {
            get { return this._strDbName; }
            set { this._strDbName = value; }
        }
        
        private string _strUserID;
        /// <summary>
        /// 用户名
        /// </summary>
        [XmlElement("strUserID")]
        public string strUserID
        {
            get { return this._strUserID; }
            set { this._strUserID = value; }
        }
        
        private string _strPwd;
        /// <summary>
        /// 密码
        /// </summary>
        [XmlElement("strPwd")]
        public string strPwd
        {
            get { return this._strPwd; }
            set { this._strPwd = value; }
        }
        
        private string _strWCFServer;
        /// <summary>
        /// WCF服务器
        /// </summary>
        [XmlElement("strWCFServer")]
        public string strWCFServer
        {
            get { return this._strWCFServer; }
            set { this._strWCFServer = value; }
        }
        
        private int _intPort;
        /// <summary>
        /// 访问端口
        /// </summary>
        [XmlElement("intPort")]
        public int intPort
        {
            get { return this._intPort; }
            set { this._intPort = value; }
        }
        
        private string _strFontFamily;
        /// <summary>
        /// 字体
        /// </summary>
        [XmlElement("strFontFamily")]
        public string strFontFamily
        {
            get { return this._strFontFamily; }
            set { this._strFontFamily = value; }
        }

        #endregion

        #region 读写配置

        /// <summary>
        /// 保存配置
        /// </summary>
        public void Save()
        {
            // Save expects enumServerType to hold a declared member. XmlSerializer throws
            // InvalidOperationException for a non-Flags enum value that matches no member, such as
            // the 0 of a fresh profile.
            XmlSerializer serializer = new XmlSerializer(typeof(ClientProfile));
            // The file is overwritten on every save, and Read loads from this same path.
            StreamWriter writer = new StreamWriter(System.Windows.Forms.Application.StartupPath + "/sys.dll");
            serializer.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        public static ClientProfile Read()
        {
            string strPath = System.Windows.Forms.Application.StartupPath + "/sys.dll";
            if (!File.Exists(strPath))
            {
                // No saved file yet, so all strings are null, intPort and decNormalFontsize are 0,
                // and enumServerType is 0.
                return new ClientProfile();
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ClientProfile));
            StreamReader reader = new StreamReader(strPath);
            // Elements missing from the file keep the defaults of a new instance, and malformed
            // XML makes Deserialize throw InvalidOperationException.
            ClientProfile profile = (ClientProfile)serializer.Deserialize(reader);
            reader.Close();
            return profile;
        }

        #endregion
    }
}
