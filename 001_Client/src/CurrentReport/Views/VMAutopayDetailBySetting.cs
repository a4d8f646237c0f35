/*
 * Shows write-off detail rows and lets the user export, reverse or print them. Refresh asks the
 * apartment server for rows that match the day range, the optional operation-date range, the
 * selected settings and buildings, and the house code. It wraps each row in a checkable
 * ViewChargedHistoryExt and recomputes the row count and write-off total. ExportExcel, CheckAll,
 * Undo and Print all work on the list the last Refresh loaded, so they can only reach rows that
 * were in that result. Undo reverses one detail row on the server and reloads. Print writes the
 * chosen rows to an XML file, transforms it with the stored XSLT and opens a print preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Model;
using System.Xml.Xsl;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.SqlClient;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// State lives in plain auto-properties that raise no change notifications themselves, so
    /// Refresh raises them for the list and the totals after reassigning them.
    /// </summary>
    class VMAutopayDetailBySetting : ViewModelBase
    {        
        public VMAutopayDetailBySetting()
        {
            // Both day bounds start at the current moment, time of day included; Refresh passes
            // them to the server unchanged, unlike the operation-date bounds, which it widens to
            // whole days.
            dtmStartDay = dtmEndDay = System.DateTime.Now;
            // The filter lists and the row list are created before Refresh runs at the end of the
            // constructor, so its first query sends empty lists rather than null.
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();            
            listViewChargedHistoryExt = new List<ViewChargedHistoryExt>();
            Refresh();
        }

        /// <summary>
        /// 数据刷新
        /// </summary>
        public void Refresh()
        {
            //上一次操作时间范围
            System.DateTime? dtmDetailStartDateFrom = null;
            // A From value is cut to midnight, so the range starts at the beginning of its day; a
            // null bound is sent as null.
            if (this.dtmStartDateFrom.HasValue)
                dtmDetailStartDateFrom = this.dtmStartDateFrom.Value.Date;

            System.DateTime? dtmDetailStartDateTo = null;
            // A To value becomes the last second of its day: any time on day D becomes D plus one
            // day minus one second, which is 23:59:59 on D, so the whole end day is included.
            if (this.dtmStartDateTo.HasValue)
                dtmDetailStartDateTo = this.dtmStartDateTo.Value.Date.AddDays(1).AddSeconds(-1);

            // The list is replaced with fresh, unchecked wrappers, so check marks from before a
            // refresh are lost.
            listViewChargedHistoryExt = Gloabal.ApartmentServer.Report_GetUseAccountDetail(Gloabal.intApartmentInfoID,
                this.dtmStartDay, this.dtmEndDay,
                dtmDetailStartDateFrom, dtmDetailStartDateTo,
                this.SelectedSettingIDs, this.SelectedBuildingIDs, this.strHouseCode,null, null).Select(c => new ViewChargedHistoryExt { ViewChargedHistory = c, blnChecked = false }).ToList();

            //计算合计数据
            this.intTotalCount = listViewChargedHistoryExt.Count;
            // On an empty result the count is 0 and the sum is 0.
            this.decTotalUseAccount = listViewChargedHistoryExt.Sum(c => c.ViewChargedHistory.decUseAccount);

            // Notifications are raised only after all three values are set, so bindings never pair
            // a new list with old totals.
            OnPropertyChanged("listViewChargedHistoryExt");
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalUseAccount");
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            // The column names added here are the same strings SetField uses below; a column
            // renamed in one place but not the other makes SetField throw.
            System.Data.DataTable dt = new System.Data.DataTable("冲销明细(按费用明细查询)");
            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("费项名称");
            dt.Columns.Add("冲销金额");
            dt.Columns.Add("冲销前金额");
            dt.Columns.Add("冲销后金额");
            dt.Columns.Add("单价");
            dt.Columns.Add("数量");
            dt.Columns.Add("起码");
            dt.Columns.Add("止码");
            dt.Columns.Add("开始时间");
            dt.Columns.Add("结束时间");
            dt.Columns.Add("操作人");
            dt.Columns.Add("操作时间");
            dt.Columns.Add("流水号");
            dt.Columns.Add("收费状态");

            foreach (var c in this.listViewChargedHistoryExt)
            {
                System.Data.DataRow row = dt.NewRow();
                // The leading apostrophe is Excel's text marker, which keeps codes with leading
                // zeros or many digits from being read as numbers.
                row.SetField("客户编号", "'" + c.ViewChargedHistory.strHouseCode);
                row.SetField("姓名", c.ViewChargedHistory.strClientName);                
                row.SetField("费项名称", c.ViewChargedHistory.strChargeName);
                // G29 prints a decimal without trailing zeros, so 12.50 is written as 12.5.
                row.SetField("冲销金额", c.ViewChargedHistory.decUseAccount.ToString("G29"));
                row.SetField("冲销前金额", c.ViewChargedHistory.decLastAccount.ToString("G29"));
                row.SetField("冲销后金额", c.ViewChargedHistory.decThisAccount.ToString("G29"));
                // Optional values are set only when present, so rows without a unit price, count
                // or meter reading leave those cells empty.
                if (c.ViewChargedHistory.decUnitPrice != null)
                    row.SetField("单价", c.ViewChargedHistory.decUnitPrice.Value.ToString("G29"));
                if(c.ViewChargedHistory.decCount!=null)
                    row.SetField("数量", c.ViewChargedHistory.decCount.Value.ToString("G29"));
                if (c.ViewChargedHistory.decStartData != null)
                    row.SetField("起码", c.ViewChargedHistory.decStartData.Value.ToString("G29"));
                if (c.ViewChargedHistory.decEndData != null)
                    row.SetField("止码", c.ViewChargedHistory.decEndData.Value.ToString("G29"));

                // A row with no start or end date leaves that cell empty, as the print path
                // checks HasValue.
                if (c.ViewChargedHistory.dtmStartDate.HasValue)
                    row.SetField("开始时间", c.ViewChargedHistory.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                if (c.ViewChargedHistory.dtmEndDate.HasValue)
                    row.SetField("结束时间", c.ViewChargedHistory.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                row.SetField("操作人", c.ViewChargedHistory.strOperateMan);
                // The operation time keeps hours, minutes and seconds, while the start and end
                // dates above are written as dates only.
                row.SetField("操作时间", c.ViewChargedHistory.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));

                //在此是冲销明细 流水号应该是原先的流水号
                row.SetField("流水号", "'" + c.ViewChargedHistory.strPrintSn);

                // The numeric status is written as its enum description, the same text
                // AutoPayDetail_ChargeStatusStringConverter shows in the grid.
                row.SetField("收费状态", Model.EnumHelper.GetEnumDescription<EntityChargeBatch.EnumChargeStatus>(c.ViewChargedHistory.intChargeStatus));

                dt.Rows.Add(row);
            }

            // The table goes to ExcelUtility as built, with rows in the order of the loaded list.
            Utility.ExcelUtility ex = new Utility.ExcelUtility(null, null, true);
            ex.SetDataTable(dt, null);
        }
        /// <summary>
        /// 全选当前页数据
        /// </summary>
        /// <param name="blnIsChecked">是否全选</param>
        public void CheckAll(bool blnIsChecked)
        {
            // Each row's setter raises its own notification, so the check boxes update without the
            // list being announced again.
            listViewChargedHistoryExt.ForEach(c => c.blnChecked = blnIsChecked);
        }
        /// <summary>
        /// 详情页面冲销，只冲销一条
        /// </summary>
        /// <param name="intChargeBatchDetailID">冲销防止重复冲销，所以这里使用的是明细表ID</param>
        public void Undo(int intChargeBatchDetailID)
        {
            // The server call takes a list of detail IDs; wrapping the single ID limits the
            // reversal to exactly one row.
            List<int> listChargeBatchDetailID = new List<int>();
            listChargeBatchDetailID.Add(intChargeBatchDetailID);

            // The batch ID is taken from the loaded row. Single throws if the detail ID is missing
            // from the current list or appears more than once, so the ID must come from the last
            // Refresh.
            int intChargeBatchID = listViewChargedHistoryExt.Single(c => c.ViewChargedHistory.intChargeBatchDetailID == intChargeBatchDetailID).ViewChargedHistory.intChargeBatchID;
            // The operator's real name is sent with the reversal.
            Gloabal.ApartmentServer.ChargeBatch_UndoCharge(intChargeBatchID, listChargeBatchDetailID, null, Gloabal.LoginUser.strRealName,null,null);
            // The list is reloaded so the reversed row shows its new status and the totals match
            // the server.
            Refresh();
        }

        /// <summary>
        /// 打印详情
        /// </summary>
        /// <param name="listChargeBatchDetailID">冲销明细表ID</param>
        public void Print(IEnumerable<int> listChargeBatchDetailID)
        {
            #region 数据准备

            // Single throws unless exactly one cached template has ID 1. The chosen rows are then
            // filtered from the loaded list by detail ID, so IDs that are not in it are skipped.
            // That lazy query runs again for each later Max, Sum and loop. First throws if nothing
            // matched, so at least one ID must match. The client header fields come from the first
            // matching row only.
            EntityPrintTemplateExt template = Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 1);

            //明细记录
            IEnumerable<Model.ViewChargedHistory> listChargedHistoryView = listViewChargedHistoryExt.Where(c => listChargeBatchDetailID.Contains(c.ViewChargedHistory.intChargeBatchDetailID.Value)).Select(c=>c.ViewChargedHistory);

            //通过任意一条记录取客户信息
            Model.ViewClientDetail vclientdetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(listChargedHistoryView.First().intClientID.Value);

            // The data file has a fixed name in the working directory and is overwritten on every
            // print; the transform below reads it back by the same path.
            string strTmpDataXmlPath = "tmpdata.xml";
            XmlTextWriter tmpdataxmlwriter = new XmlTextWriter(strTmpDataXmlPath, Encoding.GetEncoding("utf-8"));
            tmpdataxmlwriter.Formatting = Formatting.Indented;
            tmpdataxmlwriter.WriteStartDocument();
            // The structure is one Root holding one Page, with the header elements first and one
            // ChargeItem per row after them; the stored XSLT is applied to exactly this shape, so
            // element names must match what it expects.
            tmpdataxmlwriter.WriteStartElement("Root"); //根

            tmpdataxmlwriter.WriteStartElement("Page");

            tmpdataxmlwriter.WriteStartElement("ApartmentName");
            // Values go into CDATA sections, so characters such as < or & in names and memos need
            // no escaping.
            tmpdataxmlwriter.WriteCData(Gloabal.CurrentApartmentInfo.strApartmentName);
            tmpdataxmlwriter.WriteEndElement();

            tmpdataxmlwriter.WriteStartElement("ApartmentMemo");
            tmpdataxmlwriter.WriteCData(Gloabal.CurrentApartmentInfo.strMemo);
            tmpdataxmlwriter.WriteEndElement();

            tmpdataxmlwriter.WriteStartElement("ApartmentPhone");
            tmpdataxmlwriter.WriteCData(Gloabal.CurrentApartmentInfo.strPhone);
            tmpdataxmlwriter.WriteEndElement();

            //标题信息
            tmpdataxmlwriter.WriteStartElement("TicketName");
            tmpdataxmlwriter.WriteCData("冲销收据");
            tmpdataxmlwriter.WriteEndElement();

            tmpdataxmlwriter.WriteStartElement("TicketType");
            tmpdataxmlwriter.WriteCData("3");
            tmpdataxmlwriter.WriteEndElement();

            //客户信息
            tmpdataxmlwriter.WriteStartElement("ClientName");
            tmpdataxmlwriter.WriteCData(vclientdetail.ClientDetail.strClientName);
            tmpdataxmlwriter.WriteEndElement();

            tmpdataxmlwriter.WriteStartElement("HouseCode");
            tmpdataxmlwriter.WriteCData(vclientdetail.HouseDetail.strHouseCode);
            tmpdataxmlwriter.WriteEndElement();

            // Floor area, like the client memo below, is written only when present, so the element
            // can be absent from the data.
            if (vclientdetail.HouseDetail.decFloorArea != null)
            {
                tmpdataxmlwriter.WriteStartElement("FloorArea");
                tmpdataxmlwriter.WriteCData(vclientdetail.HouseDetail.decFloorArea.Value.ToString("G29"));
                tmpdataxmlwriter.WriteEndElement();
            }

            // The header uses the largest balance before write-off and the smallest balance after
            // it. For example, rows with before/after balances of 100/80 and 80/60 give 100 and
            // 60.
            decimal decMaxUseAmount = listChargedHistoryView.Max(c => c.decLastAccount);
            tmpdataxmlwriter.WriteStartElement("LastAccount");
            tmpdataxmlwriter.WriteCData(decMaxUseAmount.ToString("G29"));
            tmpdataxmlwriter.WriteEndElement();

            decimal decMinUseAmount = listChargedHistoryView.Min(c => c.decThisAccount);
            tmpdataxmlwriter.WriteStartElement("ThisAccount");
            tmpdataxmlwriter.WriteCData(decMinUseAmount.ToString("G29"));
            tmpdataxmlwriter.WriteEndElement();

            if (!string.IsNullOrEmpty(vclientdetail.ClientDetail.strClientMemo))
            {
                tmpdataxmlwriter.WriteStartElement("ClientMemo");
                tmpdataxmlwriter.WriteCData(vclientdetail.ClientDetail.strClientMemo);
                tmpdataxmlwriter.WriteEndElement();
            }

            // Header money fields are sums over the chosen rows; ShouldMoney also carries its
            // capitalised Chinese form in an attribute.
            decimal decShouldMoney = listChargedHistoryView.Sum(c => c.decShouldMoney);
            tmpdataxmlwriter.WriteStartElement("ShouldMoney");
            tmpdataxmlwriter.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decShouldMoney));
            tmpdataxmlwriter.WriteCData(decShouldMoney.ToString("G29"));
            tmpdataxmlwriter.WriteEndElement();

            // The header charged amount is fixed at zero, as a number and as capitalised text,
            // while each ChargeItem below carries its own row's charged amount.
            tmpdataxmlwriter.WriteStartElement("ChargeMoney");
            tmpdataxmlwriter.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(0));
            tmpdataxmlwriter.WriteCData("0");
            tmpdataxmlwriter.WriteEndElement();

            decimal decUseAccount = listChargedHistoryView.Sum(c => c.decUseAccount);
            tmpdataxmlwriter.WriteStartElement("UseAccount");
            tmpdataxmlwriter.WriteCData(decUseAccount.ToString("G29"));
            tmpdataxmlwriter.WriteEndElement();

            decimal decExemptMoney = listChargedHistoryView.Sum(c => c.decExemptMoney);
            tmpdataxmlwriter.WriteStartElement("ExemptMoney");
            tmpdataxmlwriter.WriteCData(decExemptMoney.ToString("G29"));
            tmpdataxmlwriter.WriteEndElement();

            decimal decLateFee = listChargedHistoryView.Sum(c => c.decLateFee);
            tmpdataxmlwriter.WriteStartElement("LateFee");
            tmpdataxmlwriter.WriteCData(decLateFee.ToString("G29"));
            tmpdataxmlwriter.WriteEndElement();

            tmpdataxmlwriter.WriteStartElement("PrintTime");
            tmpdataxmlwriter.WriteCData(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            tmpdataxmlwriter.WriteEndElement();

            // One ChargeItem is written per chosen row, in the order of the loaded list.
            foreach (Model.ViewChargedHistory c in listChargedHistoryView)
            {
                tmpdataxmlwriter.WriteStartElement("ChargeItem");

                //费项信息
                tmpdataxmlwriter.WriteStartElement("ChargeName");
                tmpdataxmlwriter.WriteCData(c.strChargeName);
                tmpdataxmlwriter.WriteEndElement();

                if (c.decUnitPrice != null)
                {
                    tmpdataxmlwriter.WriteStartElement("UnitPrice");
                    tmpdataxmlwriter.WriteCData(c.decUnitPrice.Value.ToString("G29"));
                    tmpdataxmlwriter.WriteEndElement();
                }
                if (c.decCount != null)
                {
                    tmpdataxmlwriter.WriteStartElement("Count");
                    tmpdataxmlwriter.WriteCData(c.decCount.Value.ToString("G29"));
                    tmpdataxmlwriter.WriteEndElement();
                }
                // Only the start reading is tested, but the end reading is read through Value, so
                // a row with a start reading must also have an end reading or Value throws.
                if (c.decStartData != null)
                {
                    tmpdataxmlwriter.WriteStartElement("MeterData");
                    tmpdataxmlwriter.WriteAttributeString("LastData", c.decStartData.Value.ToString("G29"));
                    tmpdataxmlwriter.WriteAttributeString("ThisData", c.decEndData.Value.ToString("G29"));
                    tmpdataxmlwriter.WriteEndElement();
                }

                tmpdataxmlwriter.WriteStartElement("ShouldMoney");
                tmpdataxmlwriter.WriteCData(c.decShouldMoney.ToString("G29"));
                tmpdataxmlwriter.WriteEndElement();

                tmpdataxmlwriter.WriteStartElement("ChargeMoney");
                tmpdataxmlwriter.WriteCData(c.decChargeMoney.ToString("G29"));
                tmpdataxmlwriter.WriteEndElement();

                tmpdataxmlwriter.WriteStartElement("UseAccount");
                tmpdataxmlwriter.WriteCData(c.decUseAccount.ToString("G29"));
                tmpdataxmlwriter.WriteEndElement();

                tmpdataxmlwriter.WriteStartElement("ExemptMoney");
                tmpdataxmlwriter.WriteCData(c.decExemptMoney.ToString("G29"));
                tmpdataxmlwriter.WriteEndElement();

                tmpdataxmlwriter.WriteStartElement("LateFee");
                tmpdataxmlwriter.WriteCData(c.decLateFee.ToString("G29"));
                tmpdataxmlwriter.WriteEndElement();

                if (c.dtmStartDate.HasValue)
                {
                    tmpdataxmlwriter.WriteStartElement("StartDate");
                    // Each date is given both as Year/Month/Day attributes and as formatted text,
                    // so the template can use either form.
                    tmpdataxmlwriter.WriteAttributeString("Year", c.dtmStartDate.Value.Year.ToString());
                    tmpdataxmlwriter.WriteAttributeString("Month", c.dtmStartDate.Value.Month.ToString());
                    tmpdataxmlwriter.WriteAttributeString("Day", c.dtmStartDate.Value.Day.ToString());
                    tmpdataxmlwriter.WriteCData(c.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                    tmpdataxmlwriter.WriteEndElement();
                }

                if (c.dtmEndDate.HasValue)
                {
                    tmpdataxmlwriter.WriteStartElement("EndDate");
                    tmpdataxmlwriter.WriteAttributeString("Year", c.dtmEndDate.Value.Year.ToString());
                    tmpdataxmlwriter.WriteAttributeString("Month", c.dtmEndDate.Value.Month.ToString());
                    tmpdataxmlwriter.WriteAttributeString("Day", c.dtmEndDate.Value.Day.ToString());
                    tmpdataxmlwriter.WriteCData(c.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                    tmpdataxmlwriter.WriteEndElement();
                }
                tmpdataxmlwriter.WriteEndElement();
            }

            // These close Page and then Root.
            tmpdataxmlwriter.WriteEndElement();
            tmpdataxmlwriter.WriteEndElement();

            tmpdataxmlwriter.WriteEndDocument();
            tmpdataxmlwriter.Flush();
            // The writer must be closed before Transform opens the same file, so that all output
            // is on disk and the file is released.
            tmpdataxmlwriter.Close();

            #endregion

            #region 转换成打印格式，调用打印机

            string strXsltpath = "tmp.xslt";
            string strOutputPath = "tmpoutput.xml";

            // The template's XSLT text is saved to a fixed file and loaded back from it, replacing
            // any earlier copy.
            File.WriteAllText("tmp.xslt", template.strXsltContent);

            XslCompiledTransform xt = new XslCompiledTransform();
            xt.Load(strXsltpath);
            // Transform reads the closed data file and writes the print output to tmpoutput.xml.
            xt.Transform(strTmpDataXmlPath, strOutputPath);

            //打印
            Client.PrintTemplateManage.PrintXml fa = new PrintTemplateManage.PrintXml(template.EntityPrintTemplate.decWidth, template.EntityPrintTemplate.decHeight, template.EntityPrintTemplate.decLeft, template.EntityPrintTemplate.decTop, template.EntityPrintTemplate.intMergepageCount);
            // Page size, offsets and merge count come from the template record; printing happens
            // only when the preview returns OK, so cancelling prints nothing.
            if (fa.PreView() == System.Windows.Forms.DialogResult.OK)
            {
                fa.Print();
            }

            #endregion
        }


        /// <summary>
        /// The day range is sent to the server as is, time of day included.
        /// </summary>
        public DateTime dtmStartDay { get; set; }
        public DateTime dtmEndDay { get; set; }

        /// <summary>
        /// 上一次操作时间
        /// </summary>
        public DateTime? dtmStartDateFrom { get; set; }
        /// <summary>
        /// 上一次操作时间
        /// </summary>
        public DateTime? dtmStartDateTo { get; set; }

        /// <summary>
        /// These filter lists are sent to the server on each Refresh; the constructor creates them
        /// empty.
        /// </summary>
        public List<int> SelectedSettingIDs { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        
        /// <summary>
        /// 房号
        /// </summary>
        public string strHouseCode { get; set; }

        /// <summary>
        /// Holds the rows from the last Refresh. Every other method reads this list, and a refresh
        /// replaces it rather than editing it.
        /// </summary>
        public List<ViewChargedHistoryExt> listViewChargedHistoryExt { get; set; }
        /// <summary>
        /// The row count and the write-off total are set only by Refresh.
        /// </summary>
        public int intTotalCount { get; set; }
        public decimal decTotalUseAccount { get; set; }
    }
    /// <summary>
    /// 冲销明细查询
    /// </summary>
    public class ViewChargedHistoryExt : ViewModelBase
    {
        /// <summary>
        /// The backing field lets the setter raise a change notification for blnChecked; the
        /// wrapped row raises none.
        /// </summary>
        private bool _blnChecked = false;        

        public Model.ViewChargedHistory ViewChargedHistory { get; set; }
        
        /// <summary>
        /// 此字段绑定至选项框，用于选中当前操作，可以是批量操作
        /// </summary>
        public bool blnChecked
        {
            get { return _blnChecked; }
            set
            {
                _blnChecked = value;
                OnPropertyChanged("blnChecked");
            }
        }        
    }

    /// <summary>
    /// 根据流水状态决定是否可冲销，只有状态为1的允许冲销
    /// </summary>
    public class AutoPayDetail_UndoVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The bound status is parsed from its string form, so a null value or non-numeric text
        /// throws. Undo shows only for status 1 when the user also has permission 45; otherwise
        /// Hidden keeps the button's space in the layout.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int i = int.Parse(value.ToString());
            if (i == 1 && Gloabal.HaveAuth(45))
                return System.Windows.Visibility.Visible;
            else
                return System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// The converter is one-way only; a two-way binding would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// 根据流水状态决定显示的状态文本
    /// </summary>
    public class AutoPayDetail_ChargeStatusStringConverter : IValueConverter
    {
        /// <summary>
        /// The status is parsed the same way as in the visibility converter and returned as its
        /// enum description text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int i = int.Parse(value.ToString());
            return Model.EnumHelper.GetEnumDescription<EntityChargeBatch.EnumChargeStatus>(i);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
