/*
 * Keeps the client's process-wide state in static members of Gloabal: the logged-in user, the
 * current apartment, user settings from ClientProfile, and lazily loaded lists fetched through
 * ApartmentServer. On first use, ApartmentServer picks a remote WCF or a local database
 * implementation from the profile, and CreateClient builds net.tcp channels to addresses derived
 * from the same profile. Many caches are dictionaries keyed by intApartmentInfoID, so
 * CurrentApartmentInfo must be set before they are read, and switching it selects another entry
 * rather than discarding data. The other caches are single values that a caller clears by
 * assigning null. EntityPrintTemplateExt wraps a print template and downloads its XML and XSLT
 * files on first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Windows;
using System.Windows.Media;
using System.ServiceModel;
using System.Text.RegularExpressions;

namespace Client
{
    public class Gloabal
    {
        /// <summary>
        /// Backing cache for objDisplayAlias. It is public, so code outside the property can also
        /// replace or clear it.
        /// </summary>
        public static DisplayAlias _objDisplayAlias;
        /// <summary>
        /// Built once from the DisplayAlias system variable and reused until reset. The setter
        /// ignores the assigned value and only sets the cache to null, so the next read fetches and
        /// parses the variable again.
        /// </summary>
        public static DisplayAlias objDisplayAlias
        {
            get 
            {
                if (_objDisplayAlias == null)
                {
                    EntitySystemVariable entity = ApartmentServer.SystemVariable_GetBySystemVariableID((int)EntitySystemVariable.EnumSystemVariableID.DisplayAlias);
                    // The defaults are created before the entity check, so a missing system
                    // variable still yields a full set of default labels.
                    _objDisplayAlias = new DisplayAlias();
                    if (entity != null)
                    {
                        string text = entity.chvVarValue;
                        // Each match is a number, a hyphen and a run of word characters, and text
                        // between matches is skipped. For "3-Inner 10-Firm" the loop sets
                        // decInsideArea to "Inner" and intCompanyID to "Firm", and every other
                        // label keeps its default.
                        Regex regex =new Regex(@"(?<id>\d+)-(?<name>\w+)\b*");
                        MatchCollection mc= regex.Matches(text);
                        foreach (Match m in mc)
                        {
                            // Numbers outside 1 to 12 match no case and are ignored, and a later
                            // match with the same number overwrites an earlier one. A digit run
                            // too large for an int makes int.Parse throw out of the getter after
                            // the cache field has already been assigned.
                            switch ( int.Parse( m.Groups["id"].Value))
                            {
                                case 1:
                                    _objDisplayAlias.decCustomData1 = m.Groups["name"].Value;
                                    break;
                                case 2:
                                    _objDisplayAlias.decCustomData2 = m.Groups["name"].Value;
                                    break;
                                case 3:
                                    _objDisplayAlias.decInsideArea = m.Groups["name"].Value;
                                    break;
                                case 4:
                                    _objDisplayAlias.decSharedArea = m.Groups["name"].Value;
                                    break;
                                case 5:
                                    _objDisplayAlias.strIdentity = m.Groups["name"].Value;
                                    break;
                                case 6:
                                    _objDisplayAlias.decPopulation = m.Groups["name"].Value;
                                    break;
                                case 7:
                                    _objDisplayAlias.strBankCode = m.Groups["name"].Value;
                                    break;
                                case 8:
                                    _objDisplayAlias.strBankAccount = m.Groups["name"].Value;
                                    break;
                                case 9:
                                    _objDisplayAlias.intFloor = m.Groups["name"].Value;
                                    break;
                                case 10:
                                    _objDisplayAlias.intCompanyID = m.Groups["name"].Value;
                                    break;
                                case 11:
                                    _objDisplayAlias.strCustomText1 = m.Groups["name"].Value;
                                    break;
                                case 12:
                                    _objDisplayAlias.strCustomText2 = m.Groups["name"].Value;
                                    break;
                            }
                        }
                    }
                }
                return Gloabal._objDisplayAlias; 
            }
            set
            {
                Gloabal._objDisplayAlias = null;
            }
        }
        /// <summary>
        /// Returns a new list of the eleven charge counting types on each call. Ids 2, 4, 5, 10 and
        /// 11 take their text from objDisplayAlias, so they follow the configured aliases, while
        /// the other ids have fixed Chinese labels. The first alias read may trigger the server
        /// fetch of the alias variable.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetCountTypePair()
        {
            return
            new List<KeyValuePair<int, string>>(){
                        new KeyValuePair<int,string>(1,"按户收取"),
                        new KeyValuePair<int,string>(2,Client.Gloabal.objDisplayAlias.decPopulation),
                        new KeyValuePair<int,string>(3,"建筑面积"),
                        new KeyValuePair<int,string>(4,Client.Gloabal.objDisplayAlias.decInsideArea),
                        new KeyValuePair<int,string>(5,Client.Gloabal.objDisplayAlias.decSharedArea),
                        new KeyValuePair<int,string>(6,"用水量"),
                        new KeyValuePair<int,string>(7,"用电量"),
                        new KeyValuePair<int,string>(8,"用气量"),
                        new KeyValuePair<int,string>(9,"按天"),
                        new KeyValuePair<int,string>(10,Client.Gloabal.objDisplayAlias.decCustomData1),
                        new KeyValuePair<int,string>(11,Client.Gloabal.objDisplayAlias.decCustomData2)
            };
        }
        /// <summary>
        /// Assigned after login. HaveAuth and ListAuthedID read it without a null check, so it has
        /// to be set first.
        /// </summary>
        public static EntityUserInfo LoginUser;

        /// <summary>
        /// Key for every per-apartment cache below. Reading it before CurrentApartmentInfo is set
        /// throws an Exception whose message tells the user to add a residential area first.
        /// </summary>
        public static int intApartmentInfoID
        {
            get
            {
                if (CurrentApartmentInfo == null)
                {
                    throw new Exception("您还没有设置任何小区，请到\"公司设置->所辖小区\"菜单添加小区");
                }
                return CurrentApartmentInfo.intApartmentInfoID;
            }
        }

        /// <summary>
        /// Per-apartment cache of the money decimal count, filled from the server on the first read
        /// for each apartment id.
        /// </summary>
        private static Dictionary<int, int> _dicMoneyDecimal;
        public static int intMoneyDecimal
        {
            get
            {
                if (_dicMoneyDecimal == null)
                {
                    _dicMoneyDecimal = new Dictionary<int, int>();
                }
                if (!_dicMoneyDecimal.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    int m = ApartmentServer.TextValueConfig_GetMoneyDecimal(Gloabal.intApartmentInfoID);
                    _dicMoneyDecimal.Add(Gloabal.intApartmentInfoID, m);
                }
                return Gloabal._dicMoneyDecimal[Gloabal.intApartmentInfoID];
            }
            set
            {
                if (_dicMoneyDecimal == null)
                {
                    _dicMoneyDecimal = new Dictionary<int, int>();
                }
                // The server is written before the cache, so if that call throws, the cached value
                // for the apartment stays as it was.
                ApartmentServer.TextValueConfig_SetMoneyDecimal(Gloabal.intApartmentInfoID, value);
                if (!_dicMoneyDecimal.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    _dicMoneyDecimal.Add(Gloabal.intApartmentInfoID, value);
                }
                else
                {
                    _dicMoneyDecimal[Gloabal.intApartmentInfoID] = value;
                }
            }
        }

        /// <summary>
        /// Per-apartment cache of the save-change flag, loaded from the server once per apartment
        /// id.
        /// </summary>
        private static Dictionary<int, bool> _dicSaveChange;
        public static bool blnSaveChange
        {
            get
            {
                if (_dicSaveChange == null)
                {
                    _dicSaveChange = new Dictionary<int, bool>();
                }
                if (!_dicSaveChange.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    bool save = ApartmentServer.TextValueConfig_GetSaveChange(Gloabal.intApartmentInfoID);
                    _dicSaveChange.Add(Gloabal.intApartmentInfoID, save);
                }
                return Gloabal._dicSaveChange[Gloabal.intApartmentInfoID];
            }
            set
            {
                if (_dicSaveChange == null)
                {
                    _dicSaveChange = new Dictionary<int, bool>();
                }
                // Same write-through order as intMoneyDecimal: the server is written first, then
                // the per-apartment cache entry is added or replaced.
                ApartmentServer.TextValueConfig_SetSaveChange(Gloabal.intApartmentInfoID, value);
                if (!_dicSaveChange.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    _dicSaveChange.Add(Gloabal.intApartmentInfoID, value);
                }
                else
                {
                    _dicSaveChange[Gloabal.intApartmentInfoID] = value;
                }
            }
        }
        /// <summary>
        /// Choosing another apartment changes the key used by every dictionary cache. Entries for
        /// earlier apartments stay cached and are reused if that apartment is chosen again.
        /// </summary>
        public static EntityApartmentInfo CurrentApartmentInfo;

        /// <summary>
        /// Not keyed by apartment, so one template list serves all apartments. Assigning null makes
        /// the next read fetch and wrap the list again.
        /// </summary>
        private static List<EntityPrintTemplateExt> _ListPrintTemplate;
        public static List<EntityPrintTemplateExt> ListPrintTemplate
        {
            get
            {
                if (_ListPrintTemplate == null)
                {
                    // Each server template is wrapped in an EntityPrintTemplateExt so its file
                    // contents can be downloaded lazily and edited with change notification.
                    _ListPrintTemplate =
                        ApartmentServer.PrintTemplate_GetList().Select(c => new EntityPrintTemplateExt { EntityPrintTemplate = c }).ToList();                   
                }
                return _ListPrintTemplate;
            }
            set { _ListPrintTemplate = value; }
        }

        /// <summary>
        /// Building status and cash way options are fetched by config type alone, cached once for
        /// every apartment, and reloaded after null is assigned.
        /// </summary>
        private static List<EntityTextValueConfig> _listBuildingStatus;
        public static List<EntityTextValueConfig> listBuildingStatus
        {
            get
            {
                if (_listBuildingStatus == null)
                {
                    _listBuildingStatus = ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.BuildingStatus);
                }
                return _listBuildingStatus;
            }
            set { _listBuildingStatus = value; }
        }

        private static List<EntityTextValueConfig> _listCashWay;
        public static List<EntityTextValueConfig> listCashWay
        {
            get
            {
                if (_listCashWay == null)
                {
                    _listCashWay = ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.CashWay);
                }
                return _listCashWay;
            }
            set { _listCashWay = value; }
        }

        /// <summary>
        /// Unlike the two lists above, company entries are fetched per apartment and stored under
        /// the current apartment id.
        /// </summary>
        private static Dictionary<int, List<EntityTextValueConfig>> _listCompany;
        public static List<EntityTextValueConfig> listCompany
        {
            get
            {
                if (_listCompany == null)
                {
                    _listCompany = new Dictionary<int, List<EntityTextValueConfig>>();
                }
                if (!_listCompany.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    // Assigns through this property's own setter, which adds the entry that the
                    // return statement then reads.
                    listCompany =  ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.CompanyOrgnization, Gloabal.intApartmentInfoID);
                }
                return _listCompany[Gloabal.intApartmentInfoID];
            }
            set
            {
                if (_listCompany == null)
                {
                    _listCompany = new Dictionary<int, List<EntityTextValueConfig>>();
                }
                if (_listCompany.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    _listCompany[Gloabal.intApartmentInfoID] = value;
                }
                else
                {
                    _listCompany.Add(Gloabal.intApartmentInfoID, value);
                }
            }
        }

        /// <summary>
        /// House codes per apartment. The getter fills a missing entry by calling RefreshHousecode,
        /// which stores the list through the setter.
        /// </summary>
        private static Dictionary<int, List<string>> _HouseCodes;
        public static List<string> listHouseCode
        {
            get
            {
                if (_HouseCodes == null)
                {
                    _HouseCodes = new Dictionary<int, List<string>>();
                }
                if (!_HouseCodes.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    Gloabal.RefreshHousecode();
                }
                return _HouseCodes[Gloabal.intApartmentInfoID];
            }
            set
            {
                if (_HouseCodes == null)
                {
                    _HouseCodes = new Dictionary<int, List<string>>();
                }
                if (_HouseCodes.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    _HouseCodes[Gloabal.intApartmentInfoID] = value;
                }
                else
                {
                    _HouseCodes.Add(Gloabal.intApartmentInfoID, value);
                }
            }
        }

        /// <summary>
        /// Charge settings per apartment, loaded once per id through the setter. Assigning a list
        /// replaces only the current apartment's entry.
        /// </summary>
        private static Dictionary<int, List<EntityChargeSetting>> _ListChargeSetting;
        public static List<EntityChargeSetting> ListChargeSetting
        {
            get
            {
                if (_ListChargeSetting == null)
                {
                    _ListChargeSetting = new Dictionary<int, List<EntityChargeSetting>>();
                }
                if (!_ListChargeSetting.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    Gloabal.ListChargeSetting = ApartmentServer.ChargeSetting_GetList(Gloabal.intApartmentInfoID);
                }
                return _ListChargeSetting[Gloabal.intApartmentInfoID];
            }
            set
            {
                if (_ListChargeSetting == null)
                {
                    _ListChargeSetting = new Dictionary<int, List<EntityChargeSetting>>();
                }
                if (_ListChargeSetting.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    _ListChargeSetting[Gloabal.intApartmentInfoID] = value;
                }
                else
                {
                    _ListChargeSetting.Add(Gloabal.intApartmentInfoID, value);
                }
            }
        }

        /// <summary>
        /// Buildings per apartment, in the same pattern: a missing id is fetched and stored through
        /// the setter before the dictionary lookup.
        /// </summary>
        private static Dictionary<int, List<EntityBuilding>> _ListBuilding;
        public static List<EntityBuilding> ListBuilding
        {
            get
            {
                if (_ListBuilding == null)
                {
                    _ListBuilding = new Dictionary<int, List<EntityBuilding>>();
                }
                if (!_ListBuilding.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    Gloabal.ListBuilding = ApartmentServer.Building_GetByApartmentInfoID(Gloabal.intApartmentInfoID);
                }
                return _ListBuilding[Gloabal.intApartmentInfoID];
            }
            set
            {
                if (_ListBuilding == null)
                {
                    _ListBuilding = new Dictionary<int, List<EntityBuilding>>();
                }
                if (_ListBuilding.ContainsKey(Gloabal.intApartmentInfoID))
                {
                    _ListBuilding[Gloabal.intApartmentInfoID] = value;
                }
                else
                {
                    _ListBuilding.Add(Gloabal.intApartmentInfoID, value);
                }
            }
        }

        /// <summary>
        /// Unlike the listHouseCode getter, this always fetches, so calling it replaces the current
        /// apartment's cached codes with the server's list.
        /// </summary>
        public static void RefreshHousecode()
        {
            Gloabal.listHouseCode = ApartmentServer.House_GetCodes(Gloabal.intApartmentInfoID);
        }

        /// <summary>
        /// The profile is read only on the first get, and until then the field holds 15. The setter
        /// saves the new size to the profile before updating the cached value.
        /// </summary>
        private static bool blnReadFontSize = false;
        private static double _NormalFontsize = 15;
        public static double NormalFontsize
        {
            get
            {
                if (!blnReadFontSize)
                {
                    ClientProfile profile = ClientProfile.Read();
                    _NormalFontsize = profile.decNormalFontsize;
                    blnReadFontSize = true;
                }
                return _NormalFontsize;
            }
            set
            {
                ClientProfile profile = ClientProfile.Read();
                profile.decNormalFontsize = value;
                profile.Save();
                _NormalFontsize = value;
            }

        }

        /// <summary>
        /// Cambria is used unless the profile stores a font family name. The check happens once, on
        /// the first get.
        /// </summary>
        public static FontFamily _FontFamily = new FontFamily("Cambria");
        private static bool blnReadFontFamily = false;
        public static FontFamily FontFamily
        {
            get
            {
                if (!blnReadFontFamily)
                {
                    ClientProfile profile = ClientProfile.Read();
                    if (profile.strFontFamily != null)
                    {
                        _FontFamily = new FontFamily(profile.strFontFamily);
                    }
                    blnReadFontFamily = true;
                }                
                return _FontFamily;
            }
            set
            {
                ClientProfile profile = ClientProfile.Read();
                // Stored as the family's string form so the getter can rebuild it later with the
                // FontFamily constructor.
                profile.strFontFamily = value.ToString();
                profile.Save();
                _FontFamily = value;
            }

        }

        /// <summary>
        /// While the cached name is null or empty, every get reads the profile again, so an unset
        /// printer costs a profile read on each access.
        /// </summary>
        private static string _Printer;
        public static string Printer
        {
            get
            {
                if (string.IsNullOrEmpty(_Printer))
                {
                    ClientProfile profile = ClientProfile.Read();
                    _Printer = profile.strPrinter;
                }
                return Gloabal._Printer;
            }
            set
            {
                ClientProfile profile = ClientProfile.Read();
                profile.strPrinter = value;
                profile.Save();
                _Printer = value;
            }
        }

        /// <summary>
        /// Built once from the profile's server host and port, joined into a net.tcp URI ending in
        /// /GalderixWyService/a. Assigning null makes the next read rebuild it from the profile.
        /// </summary>
        private static EndpointAddress _addressEndPoint;
        public static EndpointAddress addressEndPoint
        {
            get
            {
                if (_addressEndPoint == null)
                {
                    ClientProfile profile = ClientProfile.Read();
                    string uri = string.Format("net.tcp://{0}:{1}/GalderixWyService/a", profile.strWCFServer, profile.intPort);
                    _addressEndPoint = new EndpointAddress(uri);
                }
                return Gloabal._addressEndPoint;
            }
            set
            {
                _addressEndPoint = value;
            }
        }

        /// <summary>
        /// .NET 10 reads no endpoint configuration, so the net.tcp binding that the endpoint names
        /// ("NetTcpBinding_" + contract) stood for is built here, for large lists. IFileManage, found by
        /// its short name, streams its files from its own address.
        /// </summary>
        public static T CreateClient<T>()
        {
            // The contract is recognised by its short type name, so any interface named
            // IFileManage gets the streamed binding and the file address.
            string interfacename = typeof(T).Name;
            NetTcpBinding binding = new NetTcpBinding();
            // Both size limits are set to int.MaxValue and the reader quotas to Max, which lifts
            // the default limits on message size, array length and string length.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            if (interfacename == "IFileManage")
            {
                // This is set before the ChannelFactory is constructed from the binding.
                binding.TransferMode = TransferMode.Streamed;
            }
            // A new factory and a new channel are made on every call.
            ChannelFactory<T> factory = new ChannelFactory<T>(binding);
            if (interfacename == "IFileManage")
            {
                ClientProfile profile = ClientProfile.Read();
                // The file service uses the same host and port as addressEndPoint, but the
                // FileManage path.
                string uri = string.Format("net.tcp://{0}:{1}/GalderixWyService/FileManage", profile.strWCFServer, profile.intPort);
                factory.Endpoint.Address = new EndpointAddress(uri);
            }
            else
            {
                // Every other contract shares the one cached address, so assigning addressEndPoint
                // changes where later clients connect.
                factory.Endpoint.Address = Gloabal.addressEndPoint;
            }
            return factory.CreateChannel();
        }

        private static IServer _server;
        /// <summary>
        /// Chosen on first access from the profile's server type. Internet uses WCFServer, while
        /// LocalNetwork and SingleComputer configure the DAL's database type and connection string
        /// and use LocalServer. If the profile names none of these types, the field stays null and
        /// the next read tries again.
        /// </summary>
        public static IServer ApartmentServer
        {
            get
            {
                if (_server == null)
                {
                    ClientProfile profile = ClientProfile.Read();
                    if (profile.enumServerType == ClientProfile.EnumServerType.Internet)
                    {
                        Gloabal._server = new WCFServer();
                    }
                    else if (profile.enumServerType == ClientProfile.EnumServerType.LocalNetwork)
                    {
                        // The database type and connection string are set before LocalServer is
                        // created, so the DAL is configured by the time this server reaches it.
                        Model.Utility.DataBaseType = Model.EDatabaseType.SqlServer;
                        // The connection string is built from the profile's server, database name,
                        // user id and password.
                        DAL.DataMapper.ConnectiongString =
                            string.Format("Server={0};DataBase={1};uid={2};pwd={3};",
                                           profile.strDbServer,
                                           profile.strDbName,
                                           profile.strUserID,
                                          profile.strPwd);
                        Gloabal._server = new LocalServer();
                    }
                    else if (profile.enumServerType == ClientProfile.EnumServerType.SingleComputer)
                    {
                        Model.Utility.DataBaseType = Model.EDatabaseType.Access;
                        // Opens the Access database file in the Data folder beside the running
                        // executable through the Jet OLEDB provider.
                        DAL.DataMapper.ConnectiongString =
                            string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Data Source={0}/Data/ApartmentFee7.mdb;Persist Security Info=True",
                                          System.IO.Path.GetDirectoryName(
                                              System.Windows.Forms.Application.ExecutablePath));
                        Gloabal._server = new LocalServer();
                    }
                }
                return Gloabal._server;
            }
            set
            {
                _server = value;
            }

        }

        /// <summary>
        /// Permission ids of LoginUser, fetched once. They are not keyed by user, so null must be
        /// assigned before a different login can load its own list.
        /// </summary>
        private static List<int> _ListAuthedID;
        public static List<int> ListAuthedID
        {
            get
            {
                if (Gloabal._ListAuthedID == null)
                {
                    Gloabal._ListAuthedID = Gloabal.ApartmentServer.Auth_GetByUserInfoID(Gloabal.LoginUser.intUserInfoID)
                        .Select(c => c.intAuthID).ToList();
                }
                return _ListAuthedID;
            }
            set
            {
                _ListAuthedID = value;
            }
        }
        /// <summary>
        /// A user id of -1 passes every check without loading ListAuthedID, and any other user
        /// passes only if the id is in that list. For example, with ListAuthedID holding 3 and 7,
        /// HaveAuth(7) is true and HaveAuth(5) is false.
        /// </summary>
        public static bool HaveAuth(int intAuthID)
        {
            if (LoginUser.intUserInfoID == -1)//系统管理员
            {
                return true;
            }

            return ListAuthedID.Contains(intAuthID);
        }
    }


    /// <summary>
    /// Adds lazily downloaded XML and XSLT file contents to a server print template, and raises
    /// property change notices when they are edited.
    /// </summary>
    public class EntityPrintTemplateExt : ModelBase
    {
        public EntityPrintTemplateExt() : base(null, null) { }

        private string _strXmlContent;
        private string _strXsltContent;
        private EntityPrintTemplate _EntityPrintTemplate;

        public EntityPrintTemplate EntityPrintTemplate
        {
            get { return _EntityPrintTemplate; }
            set { _EntityPrintTemplate = value; }
        }


        public string strXmlContent
        {
            get
            {
                // An empty string counts as not loaded, so empty content is downloaded again on
                // every read. EntityPrintTemplate must be set before the first read, since its
                // file name is used.
                if (string.IsNullOrEmpty(_strXmlContent))
                {
                    _strXmlContent = Gloabal.ApartmentServer.PrintTemplate_DownLoadFile(EntityPrintTemplate.strXmlFileName);
                }
                return _strXmlContent;
            }
            set
            {
                // A notice is raised only when the text actually changes, so setting the same
                // content twice sends a single notice.
                if (_strXmlContent != value)
                {
                    _strXmlContent = value;
                    base.OnPropertyChanged("strXmlContent");
                }
            }

        }
        public string strXsltContent
        {
            get
            {
                // The same lazy download as strXmlContent, using the template's XSLT file name.
                if (string.IsNullOrEmpty(_strXsltContent))
                {
                    _strXsltContent = Gloabal.ApartmentServer.PrintTemplate_DownLoadFile(EntityPrintTemplate.strXsltFileName);
                }
                return _strXsltContent;
            }
            set
            {
                if (_strXsltContent != value)
                {
                    _strXsltContent = value;
                    base.OnPropertyChanged("strXsltContent");
                }
            }

        }
    }
}
