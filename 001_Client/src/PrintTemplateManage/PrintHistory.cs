/*
 * Builds and prints tickets in three steps: write a data XML file, transform it with the XSLT text
 * of a print template from Gloabal.ListPrintTemplate, then print through PrintXml, optionally
 * after a preview. PrintCustomerSerivce runs all three steps itself for a customer-service work
 * order with template 3. PrintCharge gathers a charge batch's lines, leaves XML writing and
 * printer setup to ChargeReceipt, and logs reprints. The file names are relative, so they resolve
 * against the current working directory and every print overwrites the previous files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Xml;
using System.Windows;
using System.IO;
using Client.ChargeClient.Views;

namespace Client.PrintTemplateManage
{
    class PrintHistory
    {
        /// <summary>
        /// Template lookup uses Single, which throws unless exactly one loaded template has ID 3;
        /// with blnPreview the ticket prints only if the preview returns OK.
        /// </summary>
        public static void PrintCustomerSerivce(int intCustomerServiceID, bool blnPreview)
        {
            //派工单
            EntityPrintTemplateExt objEntityPrintTemplateExt = Gloabal.ListPrintTemplate.
                Single(c => c.EntityPrintTemplate.intPrintTemplateID == 3);

            // Client details are fetched only when the service record names a client; otherwise
            // the public area name stands in for the client code below.
            EntityCustomerService objEntityCustomerService = Gloabal.ApartmentServer.CustomerService_GetByID(intCustomerServiceID);
            ViewClientDetail objViewClientDetail = null;
            if (objEntityCustomerService.intClientID.HasValue)
            {
                objViewClientDetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(objEntityCustomerService.intClientID.Value);

            }

            string strXmlTmp = "tmpdata.xml";
            // XmlTextWriter creates or overwrites the file, and it stays locked until Close
            // further down.
            System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(strXmlTmp, System.Text.Encoding.GetEncoding("utf-8"));
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartDocument();

            // The Root/Page element names and the child names written below make up the data the
            // template's XSLT reads.
            xmlWriter.WriteStartElement("Root");
            xmlWriter.WriteStartElement("Page");

            //小区名称
            xmlWriter.WriteStartElement("ApartmentName");
            // WriteCData writes an empty CDATA block for null text and throws ArgumentException if
            // the text contains the CDATA end sequence.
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
            // The fixed "3" matches template ID 3 chosen at the top.
            xmlWriter.WriteCData("3");
            xmlWriter.WriteEndElement();


            
                // A linked client writes both name and house code; a public-area request writes
                // only ClientCode, filled with the area name.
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
                // Zero-padded 24-hour format, so the ticket text is the same width whatever the
                // time.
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

           
          

            // These two calls close Page and Root; Close releases the file so the transform below
            // can read it.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            xmlWriter.Close();

            //创建临时xslt
            string strXsltTmp = "tmp.xslt";
            //创建临时的HTML
            string strHtmlTmp = "tmpoutput.xml";

            // The XSLT text is saved to a file so Load can read it by path, overwriting the
            // previous template file.
            File.WriteAllText(strXsltTmp, objEntityPrintTemplateExt.strXsltContent);

            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(strXsltTmp);
            // The transform reads the data file just closed and overwrites the output file.
            xslt.Transform(strXmlTmp, strHtmlTmp);


            //打印文件
            PrintXml pxPrintXml = new PrintXml(objEntityPrintTemplateExt.EntityPrintTemplate.decWidth,
                objEntityPrintTemplateExt.EntityPrintTemplate.decHeight,
                 objEntityPrintTemplateExt.EntityPrintTemplate.decLeft,
                objEntityPrintTemplateExt.EntityPrintTemplate.decTop,
                objEntityPrintTemplateExt.EntityPrintTemplate.intMergepageCount);


            // Page size, margins and merge count passed to PrintXml above come from the template;
            // with preview, printing happens only on an OK result.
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
            // The batch gives the header and the operate day; the lines are that day's charged lines of this batch.
            ViewChargeBatchAndDetail objViewChargeBatchAndDetail = Gloabal.ApartmentServer.ChargeBatch_GetChargeBatchAndDetail(intChargeBatchID);
            // A missing batch ends here with a message, so nothing is printed or logged.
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
            // An empty result after the batch filter shows the same message as a missing batch.
            if (listLine.Count == 0)
            {
                MessageBox.Show("未找到此收费记录", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The client and ticket type come from a charged line; merged lines do not carry them.
            ViewChargedHistory objFirst = listLine.First();

            //合并打印
            if (blnMerge)
            {
                // Merge returns a list that replaces listLine, both for the page and for the sum
                // in the reprint log.
                listLine = ChargeReceipt.Merge(listLine);
            }

            //收据
            ChargeReceiptPage objPage = new ChargeReceiptPage();
            // Only the first line's ticket type and client are used for the whole page.
            objPage.intTicketType = objFirst.intTicketType;
            objPage.strPrintSn = objBatch.strPrintSn;
            objPage.strOperateMan = objBatch.strOperateMan;
            objPage.dtmOperateDate = objBatch.dtmOperateDate;
            objPage.strPayWay = objBatch.strPayWay;
            objPage.strBatchMemo = objBatch.strBatchMemo;
            objPage.intClientID = objFirst.intClientID;
            objPage.strOuterClientName = objFirst.strOuterClientName;
            objPage.decLastAccount = objBatch.decLastAccount;
            objPage.decThisAccount = objBatch.decThisAccount;
            objPage.listLine = listLine;
            // The list always holds one page, for this single batch.
            ChargeReceipt.WriteXml(new List<ChargeReceiptPage>() { objPage });

            //打印文件
            PrintXml pxPrintXml = ChargeReceipt.NewPrintXml();

            // A cancelled preview returns before Print and before the reprint log, so only a
            // reprint that was actually printed is logged.
            if (blnPreview && pxPrintXml.PreView() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            pxPrintXml.Print();

            if (blnReprint)
            {
                // House code and client name are read back from objPage, and the amount sums
                // decChargeMoney over the lines actually printed, merged or not.
                string strLogMemo = string.Format("客户编号:{0} 姓名:{1} 收费金额:{2} 打印流水号:{3}", objPage.strHouseCode, objPage.strClientName, listLine.Sum(c => c.decChargeMoney), objBatch.strPrintSn);
                // The log entry records the logged-in user's real name and the current apartment
                // ID.
                Gloabal.ApartmentServer.OperateLog_InsertOperateLog("补打收据", Gloabal.LoginUser.strRealName, strLogMemo, Gloabal.intApartmentInfoID);
            }
        }
    }
}
