/*
 * Builds a per-client report of account-use charges for a WPF GridView and feeds the same data to
 * an Excel export and a printed receipt. Refresh fetches history rows from the apartment server
 * using the filter properties. It derives tblBind, with eight fixed columns plus one
 * MoneyWithStatus column per distinct charge name, and rebuilds the matching grid columns after
 * the first eight. It then folds the history into one row per client and appends a total row.
 * ExportExcel reads tblBind, and Print reads listViewChargedHistory, so both depend on Refresh
 * having run; the constructor runs it once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Model;
using Client.ChargeClient.Views;
using System.Data;

namespace Client.CurrentReport.Views
{
    class VMAutopayDetailByClient : ViewModelBase
    {
        /// <summary>
        /// Replaced by a new instance on every Refresh. Columns 0–7 are fixed. Every later column
        /// is named by a charge name and holds a MoneyWithStatus, or null when that client has no
        /// such charge. The last row is the total row.
        /// </summary>
        public System.Data.DataTable tblBind { get; set; }
        /// <summary>
        /// dtmStartDay and dtmEndDay are passed to the server unchanged, including the time of day;
        /// both default to the construction time.
        /// </summary>
        public DateTime dtmStartDay { get; set; }
        public DateTime dtmEndDay { get; set; }
        /// <summary>
        /// Optional day range; Refresh widens it to whole days before querying.
        /// </summary>
        public DateTime? dtmStartDateFrom { get; set; }
        public DateTime? dtmStartDateTo { get; set; }
        /// <summary>
        /// Both ID lists start empty and are passed straight to the server query, so they must not
        /// be null when Refresh runs.
        /// </summary>
        public List<int> SelectedSettingIDs { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public string strHouseCode { get; set; }

        /// <summary>
        /// Raw server rows, possibly several per client, one for each charge; Print reads them
        /// directly rather than the folded table.
        /// </summary>
        public List<ViewChargedHistory> listViewChargedHistory { get; set; }
        /// <summary>
        /// Counts distinct client IDs among the fetched rows, not the table rows, so the total row
        /// is not counted.
        /// </summary>
        public int intTotalCount { get; set; }
        public decimal decTotalUseAccount { get; set; }

        /// <summary>
        /// Grid whose columns from index 8 onward are owned by Refresh; the first eight are left as
        /// they are and are expected to line up with tblBind's fixed columns.
        /// </summary>
        private GridView _GridView;

        /// <summary>
        /// The lists are created before Refresh because Refresh hands them to the server; running
        /// Refresh here guarantees tblBind exists before any export or print.
        /// </summary>
        public VMAutopayDetailByClient(GridView objGridView)
        {
            dtmStartDay = dtmEndDay = DateTime.Now;
            this.SelectedBuildingIDs = new List<int>();
            this.SelectedSettingIDs = new List<int>();
            this.listViewChargedHistory = new List<ViewChargedHistory>();
            this._GridView = objGridView;
            Refresh();
        }

        public void Refresh()
        {
            // Truncating to Date makes the lower bound midnight of the chosen day.
            DateTime? dtmStartDate = null;
            if (dtmStartDateFrom.HasValue)
            {
                dtmStartDate = dtmStartDateFrom.Value.Date;
            }

            DateTime? dtmEndDate = null;
            if (dtmStartDateTo.HasValue)
            {
                // Any time on the chosen day becomes 23:59:59 that same day, so the whole day is
                // included; for example, 14:30 on a day maps to 23:59:59 on it.
                dtmEndDate = dtmStartDateTo.Value.Date.AddDays(1).AddSeconds(-1);
            }
            // The two trailing nulls are passed as they are; ToList snapshots the result so later
            // enumerations see the same rows.
            this.listViewChargedHistory = Gloabal.ApartmentServer.Report_GetUseAccountDetail(Gloabal.intApartmentInfoID, dtmStartDay, dtmEndDay, dtmStartDate, dtmEndDate, SelectedSettingIDs, SelectedBuildingIDs, strHouseCode, null, null).ToList();

            intTotalCount = (from c in listViewChargedHistory select c.intClientID).Distinct().Count();
            // Sums every fetched row, reversal rows included, so it matches the total row's use
            // amount.
            decTotalUseAccount = (from c in listViewChargedHistory select c.decUseAccount).Sum();

            tblBind = new DataTable();
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decLastAccount", typeof(decimal));
            tblBind.Columns.Add("decThisAccount", typeof(decimal));
            tblBind.Columns.Add("strOperateMan", typeof(string));
            tblBind.Columns.Add("dtmOperateDate", typeof(DateTime));


            // Removes from the end backwards so earlier indexes stay valid while deleting; with 11
            // columns it removes 10, 9 and 8, leaving the fixed eight.
            for (int i = _GridView.Columns.Count - 1; i >= 8; i--)
            {
                _GridView.Columns.RemoveAt(i);
            }

            // Deferred query, enumerated here and again for the total row. Distinct keeps
            // first-appearance order, which sets the column order in both the grid and the export.
            var queryCharge = (from c in listViewChargedHistory select c.strChargeName).Distinct();
            foreach (var strChargeName in queryCharge)
            {
                // Each charge name becomes a column name, so a charge name must differ from the
                // eight fixed names and from every other charge name.
                tblBind.Columns.Add(strChargeName, typeof(MoneyWithStatus));
                GridViewColumn newColumn = new GridViewColumn();
                // The spaces pad the header text only; the column is matched to data by the
                // binding path, not by the header.
                newColumn.Header = " " + strChargeName + " ";

                DataTemplate templateMoney = new DataTemplate();
                FrameworkElementFactory facTextBlockMoney = new FrameworkElementFactory(typeof(TextBlock));
                Binding bindMoney = new Binding();
                facTextBlockMoney.SetBinding(TextBlock.TextProperty, bindMoney);
                // The path goes through the row's charge column to the MoneyWithStatus property.
                // G29 drops trailing zeros, so 12.50 shows as "12.5".
                bindMoney.Path = new PropertyPath(strChargeName + ".decMoney");
                bindMoney.StringFormat = "G29";
                Binding bindMoneyColor = new Binding();
                facTextBlockMoney.SetBinding(TextBlock.ForegroundProperty, bindMoneyColor);
                // WPF converts a color-name string such as "Red" into the Foreground brush through
                // its type converter.
                bindMoneyColor.Path = new PropertyPath(strChargeName + ".strColor");
                templateMoney.VisualTree = facTextBlockMoney;

                newColumn.CellTemplate = templateMoney;

                _GridView.Columns.Add(newColumn);
            }

            // Folds the history into one row per client: the first row for a client creates the
            // table row, and later rows add to it.
            foreach (var c in listViewChargedHistory)
            {
                // Finds an existing row by scanning every table row for the same client ID.
                if ((from t in tblBind.AsEnumerable() where t.Field<int>("intClientID") == c.intClientID && c.intClientID != null select t).Count() == 0)
                {
                    DataRow newRow = tblBind.NewRow();
                    newRow.SetField<int>("intClientID", c.intClientID.Value);
                    newRow.SetField<string>("strHouseCode", c.strHouseCode);
                    newRow.SetField<string>("strClientName", c.strClientName);
                    newRow.SetField<decimal>("decUseAccount", c.decUseAccount);
                    newRow.SetField<decimal>("decLastAccount", c.decLastAccount);
                    newRow.SetField<decimal>("decThisAccount", c.decThisAccount);
                    newRow.SetField<string>("strOperateMan", c.strOperateMan);
                    newRow.SetField<DateTime>("dtmOperateDate", c.dtmOperateDate);

                    MoneyWithStatus money = new MoneyWithStatus();
                    // Status 2 marks a reversal, per the existing comment, and starts the charge
                    // cell in red; any other status starts it in black.
                    if (c.intChargeStatus == 2)//是反冲销
                    {
                        money.strColor = "Red";
                    }
                    else
                    {
                        money.strColor = "Black";
                    }
                    money.decMoney = c.decUseAccount;
                    newRow.SetField<MoneyWithStatus>(c.strChargeName, money);

                    tblBind.Rows.Add(newRow);
                }
                else
                {
                    // At most one row per client can exist, because rows are only added when none
                    // matched, so Single succeeds here.
                    DataRow currow = (from t in tblBind.AsEnumerable() where t.Field<int>("intClientID") == c.intClientID && c.intClientID != null select t).Single();

                    currow.SetField<decimal>("decUseAccount", currow.Field<decimal>("decUseAccount") + c.decUseAccount);//使用金额
                    decimal decLastAccount = currow.Field<decimal>("decLastAccount");
                    // Keeps the highest before-balance across a client's rows. For example, rows
                    // with before/after balances of 100/80 and 80/50 end as 100 and 50.
                    if (c.decLastAccount > decLastAccount)
                    {
                        currow.SetField<decimal>("decLastAccount", c.decLastAccount);
                    }
                    decimal decThisAccount = currow.Field<decimal>("decThisAccount");
                    if (c.decThisAccount < decThisAccount)
                    {
                        currow.SetField<decimal>("decThisAccount", c.decThisAccount);//冲销后 只取最低值
                    }

                    // A charge column this client has not had yet holds DBNull, which Field reads
                    // as null for this reference type.
                    MoneyWithStatus currentMoney = currow.Field<MoneyWithStatus>(c.strChargeName);
                    if (currentMoney == null)
                    {
                        currentMoney = new MoneyWithStatus();
                        currentMoney.decMoney = c.decUseAccount;
                        if (c.intChargeStatus == 2)
                        {
                            currentMoney.strColor = "Red";
                        }
                        else
                        {
                            currentMoney.strColor = "Black";
                        }
                    }
                    else
                    {
                        // Color merge rule: the cell stays black while every row is a non-reversal
                        // and stays red while every row is a reversal. Any mix turns it
                        // DarkViolet, which then stays, because neither earlier branch matches
                        // DarkViolet. For example, Black followed by a status-2 row gives
                        // DarkViolet.
                        if (currentMoney.strColor == "Black" && c.intChargeStatus != 2)
                        {
                            currentMoney.strColor = "Black";
                        }
                        else if (currentMoney.strColor == "Red" && c.intChargeStatus == 2)
                        {
                            currentMoney.strColor = "Red";
                        }
                        else
                        {
                            currentMoney.strColor = "DarkViolet";
                        }
                        // Adds to the existing object in place; the SetField below stores the same
                        // reference back.
                        currentMoney.decMoney += c.decUseAccount;
                    }

                    currow.SetField<MoneyWithStatus>(c.strChargeName, currentMoney);

                }
            }

            // The total row has strHouseCode set to the label, the overall use sum, and per-charge
            // sums; intClientID, strClientName, balances, operator and date stay DBNull.
            var allrow = tblBind.NewRow();
            allrow.SetField<string>("strHouseCode", "合计");
            allrow.SetField<decimal>("decUseAccount", listViewChargedHistory.Select(c => c.decUseAccount).Sum());
            foreach (var strSettingName in queryCharge)
            {
                var moneyall = new MoneyWithStatus();
                // Total cells are always black, whatever mix of statuses went into them.
                moneyall.strColor = "Black";
                moneyall.decMoney = listViewChargedHistory.Where(c => c.strChargeName == strSettingName).Select(c => c.decUseAccount).Sum();
                allrow.SetField<MoneyWithStatus>(strSettingName, moneyall);
            }

            tblBind.Rows.Add(allrow);

            // The notifications are raised after the table is fully built, so bound views rebind
            // to the complete new table rather than to a partly filled one.
            this.OnPropertyChanged("tblBind");
            this.OnPropertyChanged("intTotalCount");
            this.OnPropertyChanged("decTotalUseAccount");
        }

        public void ExportExcel()
        {
            // The export has seven fixed text columns, since intClientID is dropped, followed by
            // one column per charge, so tblBind's column 8 corresponds to export column 7.
            DataTable content = new DataTable("冲销明细(按客户明细查询)");
            content.Columns.Add("客户编号");
            content.Columns.Add("姓名");
            content.Columns.Add("冲销金额");
            content.Columns.Add("冲销前金额");
            content.Columns.Add("冲销后金额");
            content.Columns.Add("操作人");
            content.Columns.Add("操作时间");

            var intColumnFixed = 8;

            // Copies the charge column names unchanged, so each export column can be read from
            // tblBind by the same name.
            for (int i = intColumnFixed; i < tblBind.Columns.Count; i++)
            {
                content.Columns.Add(tblBind.Columns[i].ColumnName);
            }

            foreach (DataRow tblRow in tblBind.Rows)
            {
                DataRow newRow = content.NewRow();
                if (tblRow["strHouseCode"] == DBNull.Value)
                {
                    newRow["客户编号"] = "合计";
                }
                else
                {
                    // The house code is written with a leading apostrophe.
                    newRow["客户编号"] = "'" + tblRow["strHouseCode"];
                }
                newRow["姓名"] = tblRow["strClientName"];
                // The use amount is set in every row, the total row included, so it needs no
                // DBNull check.
                newRow["冲销金额"] = tblRow.Field<decimal>("decUseAccount").ToString("G29");
                // The balance, operator and date fields are DBNull in the total row, hence the
                // guards.
                if (tblRow["decLastAccount"] != DBNull.Value)
                {
                    newRow["冲销前金额"] = tblRow.Field<decimal>("decLastAccount").ToString("G29");
                }
                if (tblRow["decThisAccount"] != DBNull.Value)
                {
                    newRow["冲销后金额"] = tblRow.Field<decimal>("decThisAccount").ToString("G29");
                }
                newRow["操作人"] = tblRow["strOperateMan"];
                if (tblRow["dtmOperateDate"] != DBNull.Value)
                {
                    newRow["操作时间"] = tblRow.Field<DateTime>("dtmOperateDate").ToString("yyyy-MM-dd HH:mm:ss");
                }

                // Starts at 7, the first charge column in the export, and runs to the end, reading
                // the same-named column from tblBind.
                for (int i = intColumnFixed - 1; i < content.Columns.Count; i++)
                {
                    var strName = content.Columns[i].ColumnName;
                    var objMoneyWithStatus = tblRow.Field<MoneyWithStatus>(strName);
                    // A client without this charge leaves the export cell empty.
                    if (objMoneyWithStatus == null)
                    {

                    }
                    else
                    {
                        // Black amounts are written bare; red gets the suffix "@3", and any other
                        // color (DarkViolet) gets "@5".
                        if (objMoneyWithStatus.strColor == "Black")
                        {
                            newRow[strName] = objMoneyWithStatus.decMoney.ToString("G29");
                        }
                        else
                        {
                            if (objMoneyWithStatus.strColor == "Red")
                            {
                                newRow[strName] = objMoneyWithStatus.decMoney.ToString("G29") + "@3";//红色
                            }
                            else
                            {
                                newRow[strName] = objMoneyWithStatus.decMoney.ToString("G29") + "@5";//紫色
                            }
                        }
                    }
                }

                content.Rows.Add(newRow);
            }


            // The finished export table is handed to ExcelUtility together with the "@" argument.
            var excel = new Client.Utility.ExcelUtility(null, null, true);
            excel.SetDataTable(content, "@");

        }

        /// <summary>
        /// Prints a receipt for one client from the raw history rows. Single throws unless exactly
        /// one template has ID 1, and First throws if the client has no fetched rows, for example
        /// when called with an ID absent from the last Refresh.
        /// </summary>
        public void Print(int intClientID)
        {
            EntityPrintTemplateExt objEntityPrintTemplateExt = Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 1);
            // Deferred query; each aggregate and loop below enumerates it again over the same
            // list.
            var enumCharge = listViewChargedHistory.Where(c => c.intClientID == intClientID);

            var client = Gloabal.ApartmentServer.Client_GetViewClientDetail(enumCharge.First().intClientID.Value);
            // A fixed relative file in the working directory, overwritten on every print, as are
            // tmp.xslt and tmpoutput.xml below.
            string path = "tmpdata.xml";

            var xml = new System.Xml.XmlTextWriter(path, System.Text.Encoding.GetEncoding("utf-8"));
            xml.Formatting = System.Xml.Formatting.Indented;
            xml.WriteStartDocument();
            xml.WriteStartElement("Root");
            xml.WriteStartElement("Page");
            xml.WriteStartElement("ApartmentName");
            xml.WriteCData(Gloabal.CurrentApartmentInfo.strApartmentName);
            xml.WriteEndElement();
            xml.WriteStartElement("ApartmentMemo");
            xml.WriteCData(Gloabal.CurrentApartmentInfo.strMemo);
            xml.WriteEndElement();
            xml.WriteStartElement("ApartmentPhone");
            xml.WriteCData(Gloabal.CurrentApartmentInfo.strPhone);
            xml.WriteEndElement();

            xml.WriteStartElement("TicketName");
            xml.WriteCData("冲销收据");
            xml.WriteEndElement();
            xml.WriteStartElement("TicketType");
            xml.WriteCData("3");
            xml.WriteEndElement();

            xml.WriteStartElement("ClientName");
            xml.WriteCData(client.ClientDetail.strClientName);
            xml.WriteEndElement();
            xml.WriteStartElement("HouseCode");
            xml.WriteCData(client.HouseDetail.strHouseCode);
            xml.WriteEndElement();
            if (client.HouseDetail.decFloorArea.HasValue)
            {
                xml.WriteStartElement("FloorArea");
                xml.WriteCData(client.HouseDetail.decFloorArea.Value.ToString("G29"));
                xml.WriteEndElement();
            }
            xml.WriteStartElement("LastAccount");
            // The maximum before-balance and minimum after-balance follow the same rule as the
            // grid's fold, so the receipt agrees with the table row.
            var decLastAccount = enumCharge.Max(c => c.decLastAccount);//下面最大最小值
            xml.WriteCData(decLastAccount.ToString("G29"));
            xml.WriteEndElement();
            xml.WriteStartElement("ThisAccount");
            var decThisAccount = enumCharge.Min(c => c.decThisAccount);
            xml.WriteCData(decThisAccount.ToString("G29"));
            xml.WriteEndElement();
            if (!string.IsNullOrEmpty(client.ClientDetail.strClientMemo))
            {
                xml.WriteStartElement("ClientMemo");
                xml.WriteCData(client.ClientDetail.strClientMemo);
                xml.WriteEndElement();
            }
            decimal decShouldMoneyAll = enumCharge.Sum(c => c.decShouldMoney);
            xml.WriteStartElement("ShouldMoney");
            // The "Chinese" attribute carries Model.Utility.GetCapitalization of the summed
            // amount, alongside the numeric text.
            xml.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decShouldMoneyAll));
            xml.WriteCData(decShouldMoneyAll.ToString("G29"));
            xml.WriteEndElement();
            xml.WriteStartElement("ChargeMoney");
            // The header's charge money is written as the constant 0, while each item below writes
            // its own decChargeMoney.
            xml.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(0));
            xml.WriteCData("0");
            xml.WriteEndElement();
            xml.WriteStartElement("UseAccount");
            decimal decUseAccount = enumCharge.Sum(c => c.decUseAccount);
            xml.WriteCData(decUseAccount.ToString("G29"));
            xml.WriteEndElement();
            xml.WriteStartElement("ExemptMoney");
            decimal decExemptMoney = enumCharge.Sum(c => c.decExemptMoney);
            xml.WriteCData(decExemptMoney.ToString("G29"));
            xml.WriteEndElement();
            xml.WriteStartElement("LateFee");
            decimal decLateFee = enumCharge.Sum(c => c.decLateFee);
            xml.WriteCData(decLateFee.ToString("G29"));
            xml.WriteEndElement();

            xml.WriteStartElement("PrintTime");
            xml.WriteCData(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            xml.WriteEndElement();

            foreach (var eachdetail in enumCharge)
            {
                xml.WriteStartElement("ChargeItem");
                xml.WriteStartElement("ChargeName");
                xml.WriteCData(eachdetail.strChargeName);
                xml.WriteEndElement();

                if (eachdetail.decUnitPrice.HasValue)
                {
                    xml.WriteStartElement("UnitPrice");
                    xml.WriteCData(eachdetail.decUnitPrice.Value.ToString("G29"));
                    xml.WriteEndElement();
                }
                if (eachdetail.decCount.HasValue)
                {
                    xml.WriteStartElement("Count");
                    xml.WriteCData(eachdetail.decCount.Value.ToString("G29"));
                    xml.WriteEndElement();
                }

                // Meter data is written only when a start reading exists, and the end reading must
                // then also be present, because .Value on an empty nullable throws
                // InvalidOperationException.
                if (eachdetail.decStartData.HasValue)
                {
                    xml.WriteStartElement("MeterData");
                    xml.WriteAttributeString("LastData", eachdetail.decStartData.Value.ToString("G29"));
                    xml.WriteAttributeString("ThisData", eachdetail.decEndData.Value.ToString("G29"));
                    xml.WriteEndElement();
                }


                xml.WriteStartElement("ShouldMoney");
                xml.WriteCData(eachdetail.decShouldMoney.ToString("G29"));
                xml.WriteEndElement();
                xml.WriteStartElement("ChargeMoney");
                xml.WriteCData(eachdetail.decChargeMoney.ToString("G29"));
                xml.WriteEndElement();
                xml.WriteStartElement("UseAccount");
                xml.WriteCData(eachdetail.decUseAccount.ToString("G29"));
                xml.WriteEndElement();
                xml.WriteStartElement("ExemptMoney");
                xml.WriteCData(eachdetail.decExemptMoney.ToString("G29"));
                xml.WriteEndElement();
                xml.WriteStartElement("LateFee");
                xml.WriteCData(eachdetail.decLateFee.ToString("G29"));
                xml.WriteEndElement();

                // A date is written both as Year, Month and Day attributes and as "yyyy-MM-dd"
                // text.
                if (eachdetail.dtmStartDate.HasValue)
                {
                    xml.WriteStartElement("StartDate");
                    xml.WriteAttributeString("Year", eachdetail.dtmStartDate.Value.Year.ToString());
                    xml.WriteAttributeString("Month", eachdetail.dtmStartDate.Value.Month.ToString());
                    xml.WriteAttributeString("Day", eachdetail.dtmStartDate.Value.Day.ToString());
                    xml.WriteCData(eachdetail.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                    xml.WriteEndElement();
                }
                if (eachdetail.dtmEndDate.HasValue)
                {
                    xml.WriteStartElement("EndDate");
                    xml.WriteAttributeString("Year", eachdetail.dtmEndDate.Value.Year.ToString());
                    xml.WriteAttributeString("Month", eachdetail.dtmEndDate.Value.Month.ToString());
                    xml.WriteAttributeString("Day", eachdetail.dtmEndDate.Value.Day.ToString());
                    xml.WriteCData(eachdetail.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                    xml.WriteEndElement();
                }
                // Closes ChargeItem.
                xml.WriteEndElement();
            }

            // These two calls close Page and then Root.
            xml.WriteEndElement();
            xml.WriteEndElement();
            xml.WriteEndDocument();

            // Flushing and closing release the file so the XSLT transform below can read the
            // complete document.
            xml.Flush();
            xml.Close();



            string xsltPath = "tmp.xslt";
            string outputxml = "tmpoutput.xml";

            // The template's XSLT text is written to disk and loaded from the same path held in
            // xsltPath.
            System.IO.File.WriteAllText("tmp.xslt", objEntityPrintTemplateExt.strXsltContent);
            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(xsltPath);
            xslt.Transform(path, outputxml);

            // The printer gets the template's width, height, left, top and merge-page count.
            Client.PrintTemplateManage.PrintXml xresult = new PrintTemplateManage.PrintXml(objEntityPrintTemplateExt.EntityPrintTemplate.decWidth, objEntityPrintTemplateExt.EntityPrintTemplate.decHeight, objEntityPrintTemplateExt.EntityPrintTemplate.decLeft, objEntityPrintTemplateExt.EntityPrintTemplate.decTop, objEntityPrintTemplateExt.EntityPrintTemplate.intMergepageCount);

            // Prints only when the preview dialog returns OK; any other result ends without
            // printing.
            if (xresult.PreView() == System.Windows.Forms.DialogResult.OK)
            {
                xresult.Print();
            }
        }
    }
}
