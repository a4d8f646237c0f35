/*
 * View model for registering a customer service request, either for a client's house or for a
 * public area. It holds the request entity being built. The two mode properties and the client
 * selection write straight into that entity. The protected constructor loads the pick lists from
 * the server, and the public constructor then picks default selections from them. Save copies the
 * selected codes into the entity and inserts it. Preview writes the request to an XML data file,
 * applies the stored XSLT template for ID 3, and opens a print preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Client.Utility;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Media;
using Client.PrintTemplateManage;

namespace Client.CustomerService.Views
{
    public class VMServiceAdd : ViewModelBase
    {
        /// <summary>
        /// One backing field serves both mode properties, so blnIsClient and blnIsPublicArea are
        /// always opposites.
        /// </summary>
        protected bool _blnIsClient;
        /// <summary>
        /// 是否录入业主服务
        /// </summary>
        public bool blnIsClient
        {
            get { return _blnIsClient; }
            set
            {
                // Only setting true has an effect; assigning false is ignored, so the mode is
                // switched by setting the other property to true. Both notifications are raised so
                // that controls bound to either property update.
                if (value)
                {
                    AddedEntityCustomerService.strPublicAreaName = null;
                    AddedEntityCustomerService.strPublicAreaReporter = null;
                    _blnIsClient = true;
                    OnPropertyChanged("blnIsClient");
                    OnPropertyChanged("blnIsPublicArea");
                }
            }
        }
        /// <summary>
        /// 是否录入公共区域请求
        /// </summary>
        public bool blnIsPublicArea
        {
            get { return !_blnIsClient; }
            set
            {
                if (value)
                {
                    // Going through the property setter also sets the entity's intClientID to
                    // null.
                    objViewClient = null;
                    _blnIsClient = false;
                    OnPropertyChanged("blnIsClient");
                    OnPropertyChanged("blnIsPublicArea");
                }
            }
        }
        public string strClientInfo
        {
            get
            {
                if (objViewClient == null)
                    return string.Empty;
                // For example, house code "A101" and client name "Tenant" give "A101 Tenant".
                return objViewClient.strHouseCode + " " + objViewClient.strClientName;
            }
        }
        protected ViewClient _objViewClient;
        /// <summary>
        /// 当前选中的房产信息
        /// </summary>
        public ViewClient objViewClient
        {
            get { return _objViewClient; }
            set
            {
                _objViewClient = value;
                // Clearing the client nulls only intClientID. strPhone keeps whatever value was
                // copied in earlier.
                if (value == null)
                {
                    AddedEntityCustomerService.intClientID = null;
                }
                else
                {
                    AddedEntityCustomerService.intClientID = value.intClientID;
                    AddedEntityCustomerService.strPhone = value.strContactPhone;
                }
                OnPropertyChanged("strClientInfo");
            }
        }
        /// <summary>
        /// 当前选中的访问方式
        /// </summary>
        public EntityTextValueConfig SelectedVisitWay { get; set; }
        /// <summary>
        /// 当前选中的服务类别
        /// </summary>
        public EntityTextValueConfig SelectedServiceType { get; set; }
        /// <summary>
        /// 访问方式列表
        /// </summary>
        public List<EntityTextValueConfig> listVisitWay { get; set; }
        /// <summary>
        /// 服务类别列表
        /// </summary>
        public List<EntityTextValueConfig> listServiceType { get; set; }
        /// <summary>
        /// 用语列表
        /// </summary>
        public List<EntityTextValueConfig> listSentence { get; set; }
        public EntityCustomerService AddedEntityCustomerService { get; set; }
        /// <summary>
        /// The chained constructor runs first, so the lists used below are already loaded.
        /// </summary>
        public VMServiceAdd()
            : this(new EntityCustomerService()
            {
                intApartmentInfoID = Gloabal.intApartmentInfoID,
                strRegistPerson = Gloabal.LoginUser.strRealName,
                intStatus = (int)EntityCustomerService.EnumStatus.未处理
            })
        {
            // FirstOrDefault gives null when no entry's text matches. Save reads intValue from
            // both selections, so they must be set before saving.
            SelectedVisitWay = listVisitWay.FirstOrDefault(c => c.strText.Contains("电话"));
            SelectedServiceType = listServiceType.FirstOrDefault(c => c.strText.Contains("派工"));
            // The field is set directly, so the blnIsClient setter does not clear the public area
            // fields or raise notifications here.
            _blnIsClient = true;
        }

        /// <summary>
        /// Loads the pick lists for the given request (a new one, or a stored one being edited).
        /// </summary>
        protected VMServiceAdd(EntityCustomerService objEntityCustomerService)
        {
            AddedEntityCustomerService = objEntityCustomerService;
            listVisitWay = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.VisitWay, null);
            listServiceType = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ServiceType, null);
            // The sentence list is loaded for the current apartment; the other two lists pass null
            // for that argument.
            listSentence = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.提醒用语_客服登记, Gloabal.intApartmentInfoID);
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <returns></returns>
        public int Save(bool blnPrint)
        {
            AddedEntityCustomerService.intVisitWay = SelectedVisitWay.intValue;
            AddedEntityCustomerService.intServiceType = SelectedServiceType.intValue;
            // blnPrint is passed on to the server, and the server's integer result is returned as
            // it is.
            return Gloabal.ApartmentServer.CustomerService_Insert(AddedEntityCustomerService, blnPrint);
        }

        /// <summary>
        /// 预览派工单
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.DialogResult Preview()
        {
            // Single throws if no template, or more than one, has ID 3.
            EntityPrintTemplateExt objTemplate = Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 3);
            // Relative file names resolve against the working directory and are overwritten on
            // every preview.
            string strDataFile = "tmpdata.xml";
            XmlTextWriter writer = new XmlTextWriter(strDataFile, Encoding.GetEncoding("utf-8"));
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("Root");
            writer.WriteStartElement("Page");
            WriteCDataElement(writer, "ApartmentName", Gloabal.CurrentApartmentInfo.strApartmentName);
            WriteCDataElement(writer, "ApartmentMemo", Gloabal.CurrentApartmentInfo.strMemo);
            WriteCDataElement(writer, "ApartmentPhone", Gloabal.CurrentApartmentInfo.strPhone);
            WriteCDataElement(writer, "TicketName", "派工单");
            WriteCDataElement(writer, "TicketType", "3");
            // In client mode the client name and house code are written; in public area mode the
            // area name goes into the ClientCode element instead.
            if (objViewClient != null)
            {
                WriteCDataElement(writer, "ClientName", objViewClient.strClientName);
                WriteCDataElement(writer, "ClientCode", objViewClient.strHouseCode);
            }
            else
            {
                WriteCDataElement(writer, "ClientCode", AddedEntityCustomerService.strPublicAreaName);
            }
            WriteCDataElement(writer, "RequestContent", AddedEntityCustomerService.strRequestContent);
            // Phone, RegistPerson and Memo are left out of the XML when they are empty.
            if (!string.IsNullOrEmpty(AddedEntityCustomerService.strPhone))
                WriteCDataElement(writer, "Phone", AddedEntityCustomerService.strPhone);
            WriteCDataElement(writer, "PrintTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!string.IsNullOrEmpty(AddedEntityCustomerService.strRegistPerson))
                WriteCDataElement(writer, "RegistPerson", AddedEntityCustomerService.strRegistPerson);
            if (!string.IsNullOrEmpty(AddedEntityCustomerService.strRegistMemo))
                WriteCDataElement(writer, "Memo", AddedEntityCustomerService.strRegistMemo);
            WriteCDataElement(writer, "PrintSn", GetPreviewPrintSn());
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            // The writer is closed here, before the transform below opens the same data file.
            writer.Close();

            string strXsltFile = "tmp.xslt";
            string strOutputFile = "tmpoutput.xml";
            // The template's XSLT text is saved to a file first, because the transform is loaded
            // from that path.
            File.WriteAllText(strXsltFile, objTemplate.strXsltContent);
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(strXsltFile);
            transform.Transform(strDataFile, strOutputFile);

            // The page width, height, left and top offsets and merge page count all come from the
            // template record.
            PrintXml print = new PrintXml(objTemplate.EntityPrintTemplate.decWidth, objTemplate.EntityPrintTemplate.decHeight,
                objTemplate.EntityPrintTemplate.decLeft, objTemplate.EntityPrintTemplate.decTop, objTemplate.EntityPrintTemplate.intMergepageCount);
            return print.PreView();
        }

        /// <summary>
        /// Subclasses can override this to supply a different serial number for the preview.
        /// </summary>
        protected virtual string GetPreviewPrintSn()
        {
            return Gloabal.ApartmentServer.TextValueConfig_GetNextSerivceSnWithoutUpdate(Gloabal.intApartmentInfoID);
        }

        /// <summary>
        /// Wraps each value in a CDATA section inside an element named strName.
        /// </summary>
        static void WriteCDataElement(XmlTextWriter writer, string strName, string strValue)
        {
            writer.WriteStartElement(strName);
            writer.WriteCData(strValue);
            writer.WriteEndElement();
        }
    }
}
