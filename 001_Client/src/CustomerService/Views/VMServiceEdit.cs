using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using Client.PrintTemplateManage;

namespace Client.CustomerService.Views
{
    /// <summary>
    /// View model for changing one registered service request (a homeowner's or a shared area's)
    /// and for previewing its work order; the members are those of VMServiceAdd.
    /// </summary>
    public class VMServiceEdit : ViewModelBase
    {
        bool _blnIsClient;
        /// <summary>
        /// 是否录入业主服务
        /// </summary>
        public bool blnIsClient
        {
            get { return _blnIsClient; }
            set
            {
                // As in VMServiceAdd: only setting true switches the mode, and the shared-area
                // details are dropped.
                if (value)
                {
                    EditedEntityCustomerService.strPublicAreaName = null;
                    EditedEntityCustomerService.strPublicAreaReporter = null;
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
                return objViewClient.strHouseCode + " " + objViewClient.strClientName;
            }
        }
        ViewClient _objViewClient;
        /// <summary>
        /// 当前选中的房产信息
        /// </summary>
        public ViewClient objViewClient
        {
            get { return _objViewClient; }
            set
            {
                _objViewClient = value;
                if (value == null)
                {
                    EditedEntityCustomerService.intClientID = null;
                }
                else
                {
                    EditedEntityCustomerService.intClientID = value.intClientID;
                    EditedEntityCustomerService.strPhone = value.strContactPhone;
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
        public EntityCustomerService EditedEntityCustomerService { get; set; }

        public VMServiceEdit(int intCustomerServiceID)
        {
            EditedEntityCustomerService = Gloabal.ApartmentServer.CustomerService_GetByID(intCustomerServiceID);
            listVisitWay = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.VisitWay, null);
            SelectedVisitWay = listVisitWay.FirstOrDefault(c => c.intValue == EditedEntityCustomerService.intVisitWay);
            listServiceType = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ServiceType, null);
            SelectedServiceType = listServiceType.FirstOrDefault(c => c.intValue == EditedEntityCustomerService.intServiceType);
            listSentence = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.提醒用语_客服登记, Gloabal.intApartmentInfoID);

            // The stored client is looked up again as a ViewClient (the picker's type); it is
            // written to the field so the stored phone is not replaced by the client's.
            _blnIsClient = EditedEntityCustomerService.intClientID.HasValue;
            if (_blnIsClient)
            {
                _objViewClient = Gloabal.ApartmentServer.Client_GetViewList(Gloabal.intApartmentInfoID, null, null, null, null, null, null, null, null,
                    EditedEntityCustomerService.intClientID, null, null, null, null, null).FirstOrDefault();
            }
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        public void Save(bool blnPrint)
        {
            // A stored value that no listed entry matches stays as it is.
            if (SelectedVisitWay != null)
                EditedEntityCustomerService.intVisitWay = SelectedVisitWay.intValue;
            if (SelectedServiceType != null)
                EditedEntityCustomerService.intServiceType = SelectedServiceType.intValue;
            Gloabal.ApartmentServer.CustomerService_Update(EditedEntityCustomerService, blnPrint);
        }

        /// <summary>
        /// 预览派工单, as VMServiceAdd.Preview; the ticket number shown is the stored one, or the next
        /// one while the request has none (the one printing will give it).
        /// </summary>
        public System.Windows.Forms.DialogResult Preview()
        {
            EntityPrintTemplateExt objTemplate = Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 3);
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
            if (objViewClient != null)
            {
                WriteCDataElement(writer, "ClientName", objViewClient.strClientName);
                WriteCDataElement(writer, "ClientCode", objViewClient.strHouseCode);
            }
            else
            {
                WriteCDataElement(writer, "ClientCode", EditedEntityCustomerService.strPublicAreaName);
            }
            WriteCDataElement(writer, "RequestContent", EditedEntityCustomerService.strRequestContent);
            if (!string.IsNullOrEmpty(EditedEntityCustomerService.strPhone))
                WriteCDataElement(writer, "Phone", EditedEntityCustomerService.strPhone);
            WriteCDataElement(writer, "PrintTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!string.IsNullOrEmpty(EditedEntityCustomerService.strRegistPerson))
                WriteCDataElement(writer, "RegistPerson", EditedEntityCustomerService.strRegistPerson);
            if (!string.IsNullOrEmpty(EditedEntityCustomerService.strRegistMemo))
                WriteCDataElement(writer, "Memo", EditedEntityCustomerService.strRegistMemo);
            WriteCDataElement(writer, "PrintSn", string.IsNullOrEmpty(EditedEntityCustomerService.strPrintSn)
                ? Gloabal.ApartmentServer.TextValueConfig_GetNextSerivceSnWithoutUpdate(Gloabal.intApartmentInfoID)
                : EditedEntityCustomerService.strPrintSn);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            string strXsltFile = "tmp.xslt";
            string strOutputFile = "tmpoutput.xml";
            File.WriteAllText(strXsltFile, objTemplate.strXsltContent);
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(strXsltFile);
            transform.Transform(strDataFile, strOutputFile);

            PrintXml print = new PrintXml(objTemplate.EntityPrintTemplate.decWidth, objTemplate.EntityPrintTemplate.decHeight,
                objTemplate.EntityPrintTemplate.decLeft, objTemplate.EntityPrintTemplate.decTop, objTemplate.EntityPrintTemplate.intMergepageCount);
            return print.PreView();
        }

        static void WriteCDataElement(XmlTextWriter writer, string strName, string strValue)
        {
            writer.WriteStartElement(strName);
            writer.WriteCData(strValue);
            writer.WriteEndElement();
        }
    }
}
