using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Xml;
using System.Windows;
using System.IO;

namespace Client.PrintTemplateManage
{
    class PrintHistory
    {
        /// <summary>
        /// Builds the dispatch ticket data as XML, transforms it with print template 3's XSLT and
        /// prints or previews the result.
        /// </summary>
        public static void PrintCustomerSerivce(int intCustomerServiceID, bool blnPreview)
        {
            //派工单
            EntityPrintTemplateExt objEntityPrintTemplateExt = Gloabal.ListPrintTemplate.
                Single(c => c.EntityPrintTemplate.intPrintTemplateID == 3);

            // A ticket may be tied to a resident or to a public area; client detail is fetched
            // only when a client ID is present.
            EntityCustomerService objEntityCustomerService = Gloabal.ApartmentServer.CustomerService_GetByID(intCustomerServiceID);
            ViewClientDetail objViewClientDetail = null;
            if (objEntityCustomerService.intClientID.HasValue)
            {
                objViewClientDetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(objEntityCustomerService.intClientID.Value);

            }

            // Relative file names land in the current working directory and are overwritten on
            // every print, so two prints at once would collide.
            string strXmlTmp = "tmpdata.xml";
            System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(strXmlTmp, System.Text.Encoding.GetEncoding("utf-8"));
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartDocument();

            // The element names written below are what the stored XSLT selects on, so renaming one
            // breaks the template output.
            xmlWriter.WriteStartElement("Root");
            xmlWriter.WriteStartElement("Page");

            //小区名称
            xmlWriter.WriteStartElement("ApartmentName");
            xmlWriter.WriteCData(Gloabal.CurrentApartmentInfo.strApartmentName);
            xmlWriter.WriteEndElement();

            //小区说明
            xmlWriter.WriteStartElement("ApartmentMemo");
            xmlWriter.WriteCData(Gloabal.CurrentApartmentInfo.strMemo);
            xmlWriter.WriteEndElement();

            //小区电话
            xmlWriter.WriteStartElement("ApartmentPhone");
            xmlWriter.WriteCData(Gloabal.CurrentApartmentInfo.strPhone);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("TicketName");
            xmlWriter.WriteCData("派工单");
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("TicketType");
            // Written as text to match the template ID used above for the dispatch ticket.
            xmlWriter.WriteCData("3");
            xmlWriter.WriteEndElement();


            
                // With no resident, the public area name fills ClientCode and no ClientName
                // element is written.
                if (objViewClientDetail != null)
                {
                    xmlWriter.WriteStartElement("ClientName");
                    xmlWriter.WriteCData(objViewClientDetail.ClientDetail.strClientName);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ClientCode");
                    xmlWriter.WriteCData(objViewClientDetail.HouseDetail.strHouseCode);
                    xmlWriter.WriteEndElement();

                    
                   
                   
                }
                else 
                {
                    xmlWriter.WriteStartElement("ClientCode");
                    xmlWriter.WriteCData(objEntityCustomerService.strPublicAreaName);
                    xmlWriter.WriteEndElement();
                }
            
                xmlWriter.WriteStartElement("RequestContent");
                xmlWriter.WriteCData(objEntityCustomerService.strRequestContent);
                xmlWriter.WriteEndElement();

                //联系方式
                if (!string.IsNullOrEmpty(objEntityCustomerService.strPhone))
                {
                    xmlWriter.WriteStartElement("Phone");
                    xmlWriter.WriteCData(objEntityCustomerService.strPhone);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteStartElement("RegistTime");
                xmlWriter.WriteCData(objEntityCustomerService.dtmRegistTime.ToString("yyyy-MM-dd HH:mm:ss"));
                xmlWriter.WriteEndElement();


                xmlWriter.WriteStartElement("PrintTime");
                xmlWriter.WriteCData(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                xmlWriter.WriteEndElement();



                //登记人
                if (!string.IsNullOrEmpty(objEntityCustomerService.strRegistPerson))
                {
                    xmlWriter.WriteStartElement("RegistPerson");
                    xmlWriter.WriteCData(objEntityCustomerService.strRegistPerson);
                    xmlWriter.WriteEndElement();
                }

                //备注
                if (!string.IsNullOrEmpty(objEntityCustomerService.strRegistMemo))
                {
                    xmlWriter.WriteStartElement("Memo");
                    xmlWriter.WriteCData(objEntityCustomerService.strRegistMemo);
                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteStartElement("PrintSn");
                xmlWriter.WriteCData(objEntityCustomerService.strPrintSn);
                xmlWriter.WriteEndElement();

           
          

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            // The writer must be closed before the transform reads the same file, or the XML may
            // be incomplete or locked.
            xmlWriter.Close();

            //创建临时xslt
            string strXsltTmp = "tmp.xslt";
            //创建临时的HTML
            string strHtmlTmp = "tmpoutput.xml";

            File.WriteAllText(strXsltTmp, objEntityPrintTemplateExt.strXsltContent);

            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(strXsltTmp);
            // The output file name must match what PrintXml reads, since only page sizes are
            // passed to it.
            xslt.Transform(strXmlTmp, strHtmlTmp);


            //打印文件
            PrintXml pxPrintXml = new PrintXml(objEntityPrintTemplateExt.EntityPrintTemplate.decWidth,
                objEntityPrintTemplateExt.EntityPrintTemplate.decHeight,
                 objEntityPrintTemplateExt.EntityPrintTemplate.decLeft,
                objEntityPrintTemplateExt.EntityPrintTemplate.decTop,
                objEntityPrintTemplateExt.EntityPrintTemplate.intMergepageCount);


            // In preview mode printing happens only if the preview dialog returns OK.
            if (blnPreview)
            {
                //预览
                if (pxPrintXml.PreView() == System.Windows.Forms.DialogResult.OK)
                {
                    //打印
                    pxPrintXml.Print();
                }
            }
            else
            {
                //打印
                pxPrintXml.Print();
            }
        }

       

        /// <summary>
        /// Prints (or previews, then prints on OK) the receipt of one charge batch with print template 1. With
        /// blnMerge the lines of the same charge item become one line; with blnReprint the print is a 补打 and is
        /// written to the operate log.
        /// </summary>
        public static void PrintCharge(int intChargeBatchID, bool blnMerge, bool blnPreview, bool blnReprint)
        {
            //收据
            EntityPrintTemplateExt objEntityPrintTemplateExt = Gloabal.ListPrintTemplate.
                Single(c => c.EntityPrintTemplate.intPrintTemplateID == 1);

            // The batch gives the header and the operate day; the lines are that day's charged lines of this batch.
            ViewChargeBatchAndDetail objViewChargeBatchAndDetail = Gloabal.ApartmentServer.ChargeBatch_GetChargeBatchAndDetail(intChargeBatchID);
            if (objViewChargeBatchAndDetail == null)
            {
                MessageBox.Show("未找到此收费记录", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ViewChargeBatchAndDetail.ChargeBatchInfo objBatch = objViewChargeBatchAndDetail.objChargeBatchInfo;
            List<ViewChargedHistory> listLine = Gloabal.ApartmentServer.Report_GetChargedHistory(Gloabal.intApartmentInfoID,
                objBatch.dtmOperateDate, objBatch.dtmOperateDate, null, null, null, null, null, null, null, null, null, null,
                ViewChargedHistory.OrderyWay.OperateDate, null, null, null, null, null, null)
                .Where(c => c.intChargeBatchID == intChargeBatchID).ToList();
            if (listLine.Count == 0)
            {
                MessageBox.Show("未找到此收费记录", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            //合并打印：one line per charge item, its money summed and its dates from the first start to the last end
            if (blnMerge)
            {
                listLine = listLine.GroupBy(c => c.strChargeName).Select(g => new ViewChargedHistory()
                {
                    intChargeBatchID = intChargeBatchID,
                    strChargeName = g.Key,
                    decUnitPrice = g.Select(c => c.decUnitPrice).Distinct().Count() == 1 ? g.First().decUnitPrice : null,
                    decCount = g.Any(c => c.decCount.HasValue) ? g.Sum(c => c.decCount ?? 0) : (decimal?)null,
                    decStartData = g.First().decStartData,
                    decEndData = g.Last().decEndData,
                    decShouldMoney = g.Sum(c => c.decShouldMoney),
                    decChargeMoney = g.Sum(c => c.decChargeMoney),
                    decUseAccount = g.Sum(c => c.decUseAccount),
                    decExemptMoney = g.Sum(c => c.decExemptMoney),
                    decLateFee = g.Sum(c => c.decLateFee),
                    dtmStartDate = g.Min(c => c.dtmStartDate),
                    dtmEndDate = g.Max(c => c.dtmEndDate)
                }).ToList();
            }

            // A client's name, code, area and memo come from the client; a payer from outside (外单位) has a name only.
            ViewChargedHistory objFirst = listLine.First();
            ViewClientDetail objViewClientDetail = null;
            if (objFirst.intClientID.HasValue)
            {
                objViewClientDetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(objFirst.intClientID.Value);
            }
            string strClientName = objViewClientDetail != null ? objViewClientDetail.ClientDetail.strClientName : objFirst.strOuterClientName;
            string strHouseCode = objViewClientDetail != null ? objViewClientDetail.HouseDetail.strHouseCode : "";

            string strXmlTmp = PrintXml.strTmpDataFileName;
            System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(strXmlTmp, System.Text.Encoding.GetEncoding("utf-8"));
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("Root");
            xmlWriter.WriteStartElement("Page");

            WriteCDataElement(xmlWriter, "ApartmentName", Gloabal.CurrentApartmentInfo.strApartmentName);
            WriteCDataElement(xmlWriter, "ApartmentMemo", Gloabal.CurrentApartmentInfo.strMemo);
            WriteCDataElement(xmlWriter, "ApartmentPhone", Gloabal.CurrentApartmentInfo.strPhone);
            WriteCDataElement(xmlWriter, "TicketName", "收据");
            WriteCDataElement(xmlWriter, "TicketType", objFirst.intTicketType.ToString());
            WriteCDataElement(xmlWriter, "PrintSn", objBatch.strPrintSn);
            WriteCDataElement(xmlWriter, "OperateMan", objBatch.strOperateMan);
            WriteCDataElement(xmlWriter, "OperateDate", objBatch.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
            WriteCDataElement(xmlWriter, "PayWay", objBatch.strPayWay);
            if (!string.IsNullOrEmpty(objBatch.strBatchMemo))
            {
                WriteCDataElement(xmlWriter, "BatchMemo", objBatch.strBatchMemo);
            }
            WriteCDataElement(xmlWriter, "ClientName", strClientName);
            WriteCDataElement(xmlWriter, "HouseCode", strHouseCode);
            if (objViewClientDetail != null && objViewClientDetail.HouseDetail.decFloorArea != null)
            {
                WriteCDataElement(xmlWriter, "FloorArea", objViewClientDetail.HouseDetail.decFloorArea.Value.ToString("G29"));
            }
            WriteCDataElement(xmlWriter, "LastAccount", objBatch.decLastAccount.ToString("G29"));
            WriteCDataElement(xmlWriter, "ThisAccount", objBatch.decThisAccount.ToString("G29"));
            if (objViewClientDetail != null && !string.IsNullOrEmpty(objViewClientDetail.ClientDetail.strClientMemo))
            {
                WriteCDataElement(xmlWriter, "ClientMemo", objViewClientDetail.ClientDetail.strClientMemo);
            }

            // Totals, the two money totals also in capital Chinese words
            decimal decShouldMoney = listLine.Sum(c => c.decShouldMoney);
            xmlWriter.WriteStartElement("ShouldMoney");
            xmlWriter.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decShouldMoney));
            xmlWriter.WriteCData(decShouldMoney.ToString("G29"));
            xmlWriter.WriteEndElement();

            decimal decChargeMoney = listLine.Sum(c => c.decChargeMoney);
            xmlWriter.WriteStartElement("ChargeMoney");
            xmlWriter.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decChargeMoney));
            xmlWriter.WriteCData(decChargeMoney.ToString("G29"));
            xmlWriter.WriteEndElement();

            WriteCDataElement(xmlWriter, "UseAccount", listLine.Sum(c => c.decUseAccount).ToString("G29"));
            WriteCDataElement(xmlWriter, "ExemptMoney", listLine.Sum(c => c.decExemptMoney).ToString("G29"));
            WriteCDataElement(xmlWriter, "LateFee", listLine.Sum(c => c.decLateFee).ToString("G29"));
            WriteCDataElement(xmlWriter, "PrintTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            foreach (ViewChargedHistory c in listLine)
            {
                xmlWriter.WriteStartElement("ChargeItem");
                WriteCDataElement(xmlWriter, "ChargeName", c.strChargeName);
                if (c.decUnitPrice != null)
                {
                    WriteCDataElement(xmlWriter, "UnitPrice", c.decUnitPrice.Value.ToString("G29"));
                }
                if (c.decCount != null)
                {
                    WriteCDataElement(xmlWriter, "Count", c.decCount.Value.ToString("G29"));
                }
                if (c.decStartData != null && c.decEndData != null)
                {
                    xmlWriter.WriteStartElement("MeterData");
                    xmlWriter.WriteAttributeString("LastData", c.decStartData.Value.ToString("G29"));
                    xmlWriter.WriteAttributeString("ThisData", c.decEndData.Value.ToString("G29"));
                    xmlWriter.WriteEndElement();
                }
                WriteCDataElement(xmlWriter, "ShouldMoney", c.decShouldMoney.ToString("G29"));
                WriteCDataElement(xmlWriter, "ChargeMoney", c.decChargeMoney.ToString("G29"));
                WriteCDataElement(xmlWriter, "UseAccount", c.decUseAccount.ToString("G29"));
                WriteCDataElement(xmlWriter, "ExemptMoney", c.decExemptMoney.ToString("G29"));
                WriteCDataElement(xmlWriter, "LateFee", c.decLateFee.ToString("G29"));
                WriteDateElement(xmlWriter, "StartDate", c.dtmStartDate);
                WriteDateElement(xmlWriter, "EndDate", c.dtmEndDate);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            xmlWriter.Close();

            //用模板转换xml
            File.WriteAllText(PrintXml.strTmpXsltFileName, objEntityPrintTemplateExt.strXsltContent);
            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(PrintXml.strTmpXsltFileName);
            xslt.Transform(strXmlTmp, PrintXml.strPrintXmlFileName);

            //打印文件
            PrintXml pxPrintXml = new PrintXml(objEntityPrintTemplateExt.EntityPrintTemplate.decWidth,
                objEntityPrintTemplateExt.EntityPrintTemplate.decHeight,
                objEntityPrintTemplateExt.EntityPrintTemplate.decLeft,
                objEntityPrintTemplateExt.EntityPrintTemplate.decTop,
                objEntityPrintTemplateExt.EntityPrintTemplate.intMergepageCount);

            // In preview mode printing happens only if the preview dialog returns OK.
            if (blnPreview && pxPrintXml.PreView() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            pxPrintXml.Print();

            if (blnReprint)
            {
                string strLogMemo = string.Format("客户编号:{0} 姓名:{1} 收费金额:{2} 打印流水号:{3}", strHouseCode, strClientName, decChargeMoney, objBatch.strPrintSn);
                Gloabal.ApartmentServer.OperateLog_InsertOperateLog("补打收据", Gloabal.LoginUser.strRealName, strLogMemo, Gloabal.intApartmentInfoID);
            }
        }

        private static void WriteCDataElement(XmlTextWriter xmlWriter, string strName, string strValue)
        {
            xmlWriter.WriteStartElement(strName);
            xmlWriter.WriteCData(strValue ?? "");
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// A date as yyyy-MM-dd with its parts as attributes; nothing when there is no date.
        /// </summary>
        private static void WriteDateElement(XmlTextWriter xmlWriter, string strName, DateTime? dtm)
        {
            if (!dtm.HasValue)
            {
                return;
            }
            xmlWriter.WriteStartElement(strName);
            xmlWriter.WriteAttributeString("Year", dtm.Value.Year.ToString());
            xmlWriter.WriteAttributeString("Month", dtm.Value.Month.ToString());
            xmlWriter.WriteAttributeString("Day", dtm.Value.Day.ToString());
            xmlWriter.WriteCData(dtm.Value.ToString("yyyy-MM-dd"));
            xmlWriter.WriteEndElement();
        }
    }
}
