/*
 * Builds printed receipts. Each ChargeReceiptPage carries one receipt's header values and lines,
 * and Merge can fold lines of the same charge item into one. WriteXml writes all pages into one
 * data XML file and then applies print template 1's XSLT to produce the print file. WritePage
 * first resolves the client's name and house code, then writes the header fields, the totals and
 * one ChargeItem element per line. NewPrintXml takes paper size, margins and merge page count from
 * the same template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Client.PrintTemplateManage;
using Model;

namespace Client.ChargeClient.Views
{
    /// <summary>
    /// 收据的一页: of a saved batch (PrintHistory.PrintCharge), or of a charge that is not saved (yet): the preview
    /// before charging, the pre-print (预打印) and the preview of an undo. The lines are ViewChargedHistory rows.
    /// </summary>
    public class ChargeReceiptPage
    {
        public int intTicketType;
        public string strPrintSn;
        public string strOperateMan;
        public DateTime dtmOperateDate;
        public string strPayWay;
        public string strBatchMemo;
        /// <summary>
        /// When this is null, WritePage uses strOuterClientName as the name and leaves the house
        /// code empty.
        /// </summary>
        public int? intClientID;
        public string strOuterClientName;
        /// <summary>
        /// These are the balances before and after the charge, printed as LastAccount and
        /// ThisAccount.
        /// </summary>
        public decimal decLastAccount;
        public decimal decThisAccount;
        /// <summary>
        /// Lines are written in list order as ChargeItem elements, and every page total is summed
        /// over them, so an empty list gives zero totals.
        /// </summary>
        public List<ViewChargedHistory> listLine = new List<ViewChargedHistory>();
        /// <summary>
        /// Set when the page is written: the client name and house code it prints.
        /// </summary>
        public string strClientName;
        public string strHouseCode;
    }

    /// <summary>
    /// 收据数据: writes the receipt pages as the data XML that print template 1 reads, and transforms it with the
    /// template into the file PrintXml reads.
    /// </summary>
    public static class ChargeReceipt
    {
        /// <summary>
        /// 合并打印: one line per charge item, its money summed and its dates from the first start to the last end.
        /// </summary>
        public static List<ViewChargedHistory> Merge(List<ViewChargedHistory> listLine)
        {
            // Groups keep the order in which each charge name first appears. The unit price stays
            // only when all lines in the group share it, otherwise it is null. The count sums with
            // null taken as 0, unless every count is null. Example: prices 2 and 2 with counts 3
            // and null give price 2 and count 3. The meter readings take the first line's start
            // and the last line's end, so they depend on the order of lines within the group.
            return listLine.GroupBy(c => c.strChargeName).Select(g => new ViewChargedHistory()
            {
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

        /// <summary>
        /// The receipt template (print template 1)
        /// </summary>
        public static EntityPrintTemplateExt Template
        {
            // Single throws when no template, or more than one, has ID 1.
            get { return Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 1); }
        }

        /// <summary>
        /// A PrintXml of the transformed receipt, with the template's paper
        /// </summary>
        public static PrintXml NewPrintXml()
        {
            EntityPrintTemplate objTemplate = Template.EntityPrintTemplate;
            return new PrintXml(objTemplate.decWidth, objTemplate.decHeight, objTemplate.decLeft, objTemplate.decTop, objTemplate.intMergepageCount);
        }

        /// <summary>
        /// Writes the pages (one Page element each) and transforms them with the receipt template.
        /// </summary>
        public static void WriteXml(IEnumerable<ChargeReceiptPage> listPage)
        {
            // The transform below reads this same data file back by name.
            string strXmlTmp = PrintXml.strTmpDataFileName;
            // The output is UTF-8, since the values include Chinese text.
            XmlTextWriter xmlWriter = new XmlTextWriter(strXmlTmp, System.Text.Encoding.GetEncoding("utf-8"));
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("Root");
            foreach (ChargeReceiptPage objPage in listPage)
            {
                WritePage(xmlWriter, objPage);
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            // The file must be flushed and closed here, because the XSLT step opens it by path
            // next.
            xmlWriter.Close();

            //用模板转换xml
            File.WriteAllText(PrintXml.strTmpXsltFileName, Template.strXsltContent);
            // The template's XSLT text was saved to a file first, because Load is given that path.
            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(PrintXml.strTmpXsltFileName);
            // Transform reads the data file and writes the result to the print file path.
            xslt.Transform(strXmlTmp, PrintXml.strPrintXmlFileName);
        }

        private static void WritePage(XmlTextWriter xmlWriter, ChargeReceiptPage objPage)
        {
            // A client's name, code, area and memo come from the client; a payer from outside (外单位) has a name only.
            ViewClientDetail objViewClientDetail = null;
            // Only a page with a client ID makes the server lookup.
            if (objPage.intClientID.HasValue)
            {
                objViewClientDetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(objPage.intClientID.Value);
            }
            // With no client, the name falls back to strOuterClientName and the house code to an
            // empty string.
            objPage.strClientName = objViewClientDetail != null ? objViewClientDetail.ClientDetail.strClientName : objPage.strOuterClientName;
            objPage.strHouseCode = objViewClientDetail != null ? objViewClientDetail.HouseDetail.strHouseCode : "";

            xmlWriter.WriteStartElement("Page");
            WriteCDataElement(xmlWriter, "ApartmentName", Gloabal.CurrentApartmentInfo.strApartmentName);
            WriteCDataElement(xmlWriter, "ApartmentMemo", Gloabal.CurrentApartmentInfo.strMemo);
            WriteCDataElement(xmlWriter, "ApartmentPhone", Gloabal.CurrentApartmentInfo.strPhone);
            WriteCDataElement(xmlWriter, "TicketName", "收据");
            WriteCDataElement(xmlWriter, "TicketType", objPage.intTicketType.ToString());
            WriteCDataElement(xmlWriter, "PrintSn", objPage.strPrintSn);
            WriteCDataElement(xmlWriter, "OperateMan", objPage.strOperateMan);
            WriteCDataElement(xmlWriter, "OperateDate", objPage.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
            WriteCDataElement(xmlWriter, "PayWay", objPage.strPayWay);
            // BatchMemo is omitted when empty, while the other header fields are written even when
            // empty.
            if (!string.IsNullOrEmpty(objPage.strBatchMemo))
            {
                WriteCDataElement(xmlWriter, "BatchMemo", objPage.strBatchMemo);
            }
            WriteCDataElement(xmlWriter, "ClientName", objPage.strClientName);
            WriteCDataElement(xmlWriter, "HouseCode", objPage.strHouseCode);
            // FloorArea appears only for a client whose house has an area.
            if (objViewClientDetail != null && objViewClientDetail.HouseDetail.decFloorArea != null)
            {
                // G29 drops trailing zeros, so 85.50 prints as 85.5.
                WriteCDataElement(xmlWriter, "FloorArea", objViewClientDetail.HouseDetail.decFloorArea.Value.ToString("G29"));
            }
            WriteCDataElement(xmlWriter, "LastAccount", objPage.decLastAccount.ToString("G29"));
            WriteCDataElement(xmlWriter, "ThisAccount", objPage.decThisAccount.ToString("G29"));
            // ClientMemo is likewise omitted when there is no client or the memo is empty.
            if (objViewClientDetail != null && !string.IsNullOrEmpty(objViewClientDetail.ClientDetail.strClientMemo))
            {
                WriteCDataElement(xmlWriter, "ClientMemo", objViewClientDetail.ClientDetail.strClientMemo);
            }

            // Totals, the two money totals also in capital Chinese words
            decimal decShouldMoney = objPage.listLine.Sum(c => c.decShouldMoney);
            xmlWriter.WriteStartElement("ShouldMoney");
            // The Chinese attribute holds the amount in capital characters, and the element text
            // keeps the number.
            xmlWriter.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decShouldMoney));
            xmlWriter.WriteCData(decShouldMoney.ToString("G29"));
            xmlWriter.WriteEndElement();

            decimal decChargeMoney = objPage.listLine.Sum(c => c.decChargeMoney);
            xmlWriter.WriteStartElement("ChargeMoney");
            xmlWriter.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decChargeMoney));
            xmlWriter.WriteCData(decChargeMoney.ToString("G29"));
            xmlWriter.WriteEndElement();

            // Merge sums these same columns, so these totals come out the same whether or not the
            // lines were merged.
            WriteCDataElement(xmlWriter, "UseAccount", objPage.listLine.Sum(c => c.decUseAccount).ToString("G29"));
            WriteCDataElement(xmlWriter, "ExemptMoney", objPage.listLine.Sum(c => c.decExemptMoney).ToString("G29"));
            WriteCDataElement(xmlWriter, "LateFee", objPage.listLine.Sum(c => c.decLateFee).ToString("G29"));
            // PrintTime is when the XML is written, which may differ from the charge's
            // OperateDate.
            WriteCDataElement(xmlWriter, "PrintTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            foreach (ViewChargedHistory c in objPage.listLine)
            {
                xmlWriter.WriteStartElement("ChargeItem");
                WriteCDataElement(xmlWriter, "ChargeName", c.strChargeName);
                // Optional parts of a line are left out when null, so they are absent from the XML
                // rather than empty.
                if (c.decUnitPrice != null)
                {
                    WriteCDataElement(xmlWriter, "UnitPrice", c.decUnitPrice.Value.ToString("G29"));
                }
                if (c.decCount != null)
                {
                    WriteCDataElement(xmlWriter, "Count", c.decCount.Value.ToString("G29"));
                }
                // Meter readings appear only when both the start and the end reading exist.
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
        }

        private static void WriteCDataElement(XmlTextWriter xmlWriter, string strName, string strValue)
        {
            xmlWriter.WriteStartElement(strName);
            // A null value becomes empty CDATA, so the element is still written.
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
            // The Year, Month and Day attributes let the template lay out a date in parts, while
            // the text holds the full yyyy-MM-dd.
            xmlWriter.WriteAttributeString("Year", dtm.Value.Year.ToString());
            xmlWriter.WriteAttributeString("Month", dtm.Value.Month.ToString());
            xmlWriter.WriteAttributeString("Day", dtm.Value.Day.ToString());
            xmlWriter.WriteCData(dtm.Value.ToString("yyyy-MM-dd"));
            xmlWriter.WriteEndElement();
        }
    }
}
