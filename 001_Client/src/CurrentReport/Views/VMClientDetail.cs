/*
 * Backs a client list report. The constructor copies the global company and building-status option
 * lists, puts an "all" entry with value 0 at the top of each, and runs the first query when asked
 * to. RefreshClientList sends the filter properties set by the view to the apartment server,
 * replaces ListClient with the result, and recomputes the count, balance and area totals before
 * raising a change notification for each. ExportExcel turns the current ListClient into a
 * DataTable with one row per client and hands it to ExcelUtility. ConverterContractEndDays gives a
 * view the same whole-day countdown to a contract end date that the export writes.
 */
namespace Client.CurrentReport.Views
{
    using Client.Utility;
    using dragonz.actb.provider;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;

    internal class VMClientDetail : ViewModelBase
    {
        /// <summary>
        /// dtmContractEndDate is kept as a filter that every refresh sends to the server. When
        /// blnShowResult is false, ListClient stays an empty list until RefreshClientList is
        /// called.
        /// </summary>
        public VMClientDetail(DateTime? dtmContractEndDate, bool blnShowResult)
        {
            this.dtmContractEndDate = dtmContractEndDate;
            ListClient = new List<ViewClient>();
            listCompany = new List<EntityTextValueConfig>();
            // The copy is always a separate list, so the Insert below never changes
            // Gloabal.listCompany itself.
            foreach (EntityTextValueConfig entity in Gloabal.listCompany)
            {
                EntityTextValueConfig newentity=entity;
                listCompany.Add(newentity.Clone());
            }
            // The company "all" entry sets intTextValueID to 0, while the building-status one sets
            // intValue instead. RefreshClientList turns a company ID of 0 into null.
            EntityTextValueConfig allcompany=new EntityTextValueConfig{intTextValueID=0,strText="全部"};
            listCompany.Insert(0, allcompany);

            listBuildingStatus = new List<EntityTextValueConfig>();
            foreach (EntityTextValueConfig entity in Gloabal.listBuildingStatus)
            {
                EntityTextValueConfig newentity = entity;
                listBuildingStatus.Add(newentity.Clone());
            }
            EntityTextValueConfig allbuildingstatus = new EntityTextValueConfig { intValue = 0, strText = "全部" };
            listBuildingStatus.Insert(0, allbuildingstatus);

            if (blnShowResult)
            {
                RefreshClientList();
            }
        }
        

        public void RefreshClientList()
        {
            int? company = intCompanyID;
            // The "全部" entry's 0 becomes null (no company filter).
            if (intCompanyID == 0)
            {
                company = null;
            }
            // The building and status filters are passed as the selected ID lists, which stay null
            // until the view sets them. The other null arguments are fixed in every call.
            ListClient = Gloabal.ApartmentServer.Client_GetViewList(Gloabal.intApartmentInfoID, SelectedBuildingIDs, strClientName, strHousecode, intFloor, decFloorArea, SelectedBuldingStatusIDs, company, null, null,dtmContractEndDate, strClientMemo, strCustomText1, strCustomText2, null);
            intTotalClientCount = ListClient.Count;
            // Clients with no balance or no area count as 0. For example, balances of 100, null
            // and -20.5 sum to 79.5.
            decTotalAccount = ListClient.Sum(c => c.decClientAccount??0);
            decTotalArea = ListClient.Sum(c => c.decFloorArea ?? 0);
            // The totals are auto-properties that raise nothing on their own, so these calls are
            // what update anything bound to them.
            OnPropertyChanged("intTotalClientCount");
            OnPropertyChanged("decTotalArea");
            OnPropertyChanged("decTotalAccount");            
            OnPropertyChanged("ListClient");
        }

        public int intTotalClientCount { get; set; }
        public decimal decTotalAccount { get; set; }
        public decimal decTotalArea { get; set; }
        /// <summary>
        /// 导出客户资料按钮的可见
        /// </summary>
        public Visibility ExportClientVisible
        {
            get
            {
                if (Gloabal.HaveAuth(46) /* 导出客户资料 (Auth.Client_ExportClient) */)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            // Each header string is both the column order in the sheet and the key SetField uses
            // below, so renaming a column means renaming it in both places.
            DataTable dt = new DataTable("客户资料列表");
            dt.Columns.Add("楼宇");
            dt.Columns.Add("客户编号");
            dt.Columns.Add("客户姓名");
            dt.Columns.Add("楼层");
            dt.Columns.Add("电话");
            dt.Columns.Add("建筑面积");
            dt.Columns.Add("入住状态");
            dt.Columns.Add("收费项目");
            dt.Columns.Add("帐户余额");
            dt.Columns.Add("身份证号");
            dt.Columns.Add("备注");
            // These two headers come from the configured display aliases, and the same alias
            // strings are used to fill the cells.
            dt.Columns.Add(Gloabal.objDisplayAlias.strCustomText1);
            dt.Columns.Add(Gloabal.objDisplayAlias.strCustomText2);
            dt.Columns.Add("合同到期时间");
            dt.Columns.Add("合同剩余天数");
            
            foreach (ViewClient client in ListClient)
            {
                DataRow dr=dt.NewRow();
                dr.SetField("楼宇", client.strBuildingName);
                // The leading apostrophe follows the spreadsheet convention for keeping a value as
                // text instead of a number.
                dr.SetField("客户编号","'"+ client.strHouseCode);
                dr.SetField("客户姓名", client.strClientName);
                // A null number or an empty string leaves that cell unset, so it holds DBNull.
                if (client.intFloor != null)
                {
                    dr.SetField("楼层", client.intFloor.Value.ToString());
                }
                dr.SetField("电话", client.strContactPhone);
                if (client.decFloorArea != null)
                {
                    // G29 drops trailing zeros, so a value of 120.50 is written as "120.5".
                    dr.SetField("建筑面积", client.decFloorArea.Value.ToString("G29"));
                }
                dr.SetField("入住状态", client.strBuildingStatus);                
                dr.SetField("收费项目", client.strCurrentSettingName);
                if (client.decClientAccount != null)
                {
                    dr.SetField("帐户余额", client.decClientAccount.Value.ToString("G29"));
                }
                if (!string.IsNullOrEmpty(client.strIdentity))
                {
                    dr.SetField("身份证号", "'" + client.strIdentity);
                }
                if (!string.IsNullOrEmpty(client.strClientMemo))
                {
                    dr.SetField("备注", client.strClientMemo);
                }
                if (!string.IsNullOrEmpty(client.strCustomText1))
                {
                    dr.SetField(Gloabal.objDisplayAlias.strCustomText1, client.strCustomText1);
                }
                if (!string.IsNullOrEmpty(client.strCustomText2))
                {
                    dr.SetField(Gloabal.objDisplayAlias.strCustomText2, client.strCustomText2);
                }
                if (client.dtmContractEndDate != null)
                {
                    dr.SetField("合同到期时间", client.dtmContractEndDate.Value.ToString("yyyy-MM-dd"));
                    // (int) truncates toward zero. An end date two and a half days ahead gives 2,
                    // and one half a day past also gives 0; a negative value means the contract
                    // has expired.
                    TimeSpan timeSpan = client.dtmContractEndDate.Value - DateTime.Now.Date;
                    int iday = (int)timeSpan.TotalDays;
                    dr.SetField("合同剩余天数", iday.ToString());
                }
                dt.Rows.Add(dr);
            }

            // With an empty ListClient, ExcelUtility gets a table that has headers and no rows.
            ExcelUtility excelUtility = new ExcelUtility(null, null, true);
            excelUtility.SetDataTable(dt, null);
        }


        public List<ViewClient> ListClient { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public string strHousecode { get; set; }
        public string strClientName { get; set; }
        public int? intFloor { get; set; }
        public decimal? decFloorArea { get; set; }
        public List<int> SelectedBuldingStatusIDs { get; set; }
        public int? intCompanyID { get; set; }
        public DateTime? dtmContractEndDate { get; set; }
        public List<EntityTextValueConfig> listCompany{ get; set; }
        public List<EntityTextValueConfig> listBuildingStatus { get; set; }
        public string strClientMemo { get; set; }
        public string strCustomText1 { get; set; }
        public string strCustomText2 { get; set; }
    }

    /// <summary>
    /// 计算剩余天数
    /// </summary>
    public class ConverterContractEndDays: System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                // value is turned into text and parsed back using the current culture, so both a
                // DateTime and a date string work. Text that does not parse throws
                // FormatException.
                DateTime datetime = DateTime.Parse(value.ToString());
                TimeSpan timeSpan = datetime - DateTime.Now.Date;
                int iday = (int)timeSpan.TotalDays;
                return iday;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


    
}
