/*
 * A view model for a filterable list of customer service records. The constructor sets the default
 * filters, fills the service-type and status option lists, and then loads the first result.
 * Refresh turns the current filters into a server query and raises change notifications for the
 * list and its count. ExportExcel copies whatever list was last loaded into a DataTable for the
 * Excel utility. RegistVisibility shows the register command according to the user's rights.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Model;

namespace Client.CustomerService.Views
{
    public class VMServiceList : ViewModelBase
    {
        public VMServiceList()
        {
      
            // The default registration window is the last 24 hours: at 10:00 now, it runs from
            // 10:00 the previous day to now.
            dtmRegistStartDate = DateTime.Now.AddDays(-1);
            dtmRegistEndDate = DateTime.Now;


            // The placeholder goes in at index 0 with intTextValueID -1, the marker Refresh checks
            // to mean "no service-type filter".
            listServiceType = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ServiceType);
            EntityTextValueConfig etvc = new EntityTextValueConfig()
            {
                intTextValueID = -1,
                strText = "--请选择--",
                intValue = -1
            };
            listServiceType.Insert(0, etvc);
            SelectedServiceType = listServiceType[0];

            // Status keys are the enum's int values, and key -1 stands for "any status".
            listStatus = new List<KeyValuePair<int, string>>();
            KeyValuePair<int, string> all = new KeyValuePair<int, string>(-1, "--请选择--");
            listStatus.Add(all);
            KeyValuePair<int, string> unstart = new KeyValuePair<int, string>((int)EntityCustomerService.EnumStatus.未处理, EnumHelper.ToDescriptionString(EntityCustomerService.EnumStatus.未处理));
            listStatus.Add(unstart);
            KeyValuePair<int, string> backout = new KeyValuePair<int, string>((int)EntityCustomerService.EnumStatus.撤销, EnumHelper.ToDescriptionString(EntityCustomerService.EnumStatus.撤销));
            listStatus.Add(backout);
            KeyValuePair<int, string> processing = new KeyValuePair<int, string>((int)EntityCustomerService.EnumStatus.处理中, EnumHelper.ToDescriptionString(EntityCustomerService.EnumStatus.处理中));
            listStatus.Add(processing);
            KeyValuePair<int, string> done = new KeyValuePair<int, string>((int)EntityCustomerService.EnumStatus.处理完成, EnumHelper.ToDescriptionString(EntityCustomerService.EnumStatus.处理完成));
            listStatus.Add(done);
            SelectedStatus = listStatus[0];
            
            // This call must come last because Refresh dereferences SelectedServiceType and reads
            // SelectedStatus, which are only assigned above.
            Refresh();
        }

        public void Refresh()
        {
            // A placeholder selection becomes a null filter. A real service type passes its
            // intValue, not its intTextValueID, so a config with ID 7 and value 3 filters on 3.
            int? serviceTypeConfigId = null;
            if (SelectedServiceType.intTextValueID != -1)
                serviceTypeConfigId = SelectedServiceType.intValue;

            int? statusId = null;
            if (SelectedStatus.Key != -1)
                statusId = SelectedStatus.Key;

            // Every filter is read at call time, so edits to the filter properties take effect
            // only on the next Refresh.
            listViewCustomerService = Gloabal.ApartmentServer.CustomerService_GetViewCustomerServiceList(Gloabal.intApartmentInfoID, dtmRegistStartDate, dtmRegistEndDate
                , strHouseCode, strClientOrAreaName, SelectedBuildingIDs, serviceTypeConfigId, strPrintSn, statusId);
            // The list is an auto-property and intTotalCount is computed, so neither raises a
            // notification by itself; both are raised here.
            this.OnPropertyChanged("listViewCustomerService");
            this.OnPropertyChanged("intTotalCount");
        }

        /// <summary>
        /// Returns 0 before any result has loaded, when the list is still null.
        /// </summary>
        public int intTotalCount
        {
            get {
                if (listViewCustomerService == null)
                    return 0;
                else
                    return listViewCustomerService.Count;
            }
        }

        public void ExportExcel()
        {
            // Rows below set cells by these column names, so a rename must be made in both places.
            System.Data.DataTable dt = new System.Data.DataTable("服务记录");
            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名或位置");
            dt.Columns.Add("登记人");
            dt.Columns.Add("登记时间");
            dt.Columns.Add("服务类型");
            dt.Columns.Add("处理状态");
            dt.Columns.Add("打印流水号");
            dt.Columns.Add("处理人");
            dt.Columns.Add("处理开始时间");
            dt.Columns.Add("处理完成时间");
            dt.Columns.Add("回访时间");
            dt.Columns.Add("业主意见");
            dt.Columns.Add("来访内容");
            dt.Columns.Add("跟进情况");
            dt.Columns.Add("处理结果");
            System.Data.DataRow dr = null;
            foreach (ViewCustomerService item in this.listViewCustomerService)
            {
                dr = dt.NewRow();
                // The apostrophe prefix is the spreadsheet convention for keeping a value as text,
                // such as a code with leading zeros.
                dr.SetField("客户编号", "'" + item.strHouseCode);
                dr.SetField("姓名或位置", item.strClientOrAreaName);
                dr.SetField("登记人", item.strRegistPerson);
                dr.SetField("登记时间", item.dtmRegistTime.ToString("yyyy-MM-dd HH:mm:ss"));
                dr.SetField("服务类型", item.strServiceType);
                dr.SetField("处理状态", item.strStatus);
                dr.SetField("打印流水号", "'" + item.strPrintSn);
                dr.SetField("处理人", item.strDealPerson);
                // Missing deal times leave their cells empty rather than writing a default date.
                if (item.dtmDealBeginTime.HasValue)
                    dr.SetField("处理开始时间", item.dtmDealBeginTime.Value.ToString("yyyy-MM-dd HH:mm"));
                if (item.dtmDealEndTime.HasValue)
                    dr.SetField("处理完成时间", item.dtmDealEndTime.Value.ToString("yyyy-MM-dd HH:mm"));
                // The owner's opinion is written only when a review time exists, so a grade
                // without a review time is left out.
                if (item.dtmReviewTime.HasValue)
                {
                    dr.SetField("回访时间", "'" + item.dtmReviewTime.Value.ToString("yyyy-MM-dd HH:mm"));
                    dr.SetField("业主意见", item.strReviewGrade);                
                }
                dr.SetField("来访内容", item.strRequestContent);
                dr.SetField("跟进情况", item.strTrack);
                dr.SetField("处理结果", item.strDealContent);
                dt.Rows.Add(dr);
            }
            Client.Utility.ExcelUtility excelUtility = new Client.Utility.ExcelUtility(null, null, true);
            excelUtility.SetDataTable(dt, null);
        }

        public System.Windows.Visibility RegistVisibility
        {
            get {
                // The register command is collapsed rather than hidden, so it takes no space for
                // users without the registration right (48 = 客服登记).
                if (Gloabal.HaveAuth(48))
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }

        #region 查询条件
        /// <summary>
        /// The filter properties are plain auto-properties with no change notification; Refresh
        /// reads them directly.
        /// </summary>
        public DateTime? dtmRegistStartDate
        {
            get;
            set;
        }

        public DateTime? dtmRegistEndDate
        {
            get;
            set;
        }

        public string strClientOrAreaName
        {
            get;
            set;
        }

        public string strHouseCode
        {
            get;
            set;
        }

        /// <summary>
        /// This class never assigns this list, so it passes null to the query unless it is set from
        /// outside.
        /// </summary>
        public List<int> SelectedBuildingIDs
        {
            get;
            set;
        }

        public string strPrintSn
        {
            get;
            set;
        }
        #endregion

        public List<EntityTextValueConfig> listServiceType { get; set; }
        /// <summary>
        /// The selection is held by reference and compared by its intTextValueID in Refresh.
        /// </summary>
        public EntityTextValueConfig SelectedServiceType { get; set; }

        public List<KeyValuePair<int, string>> listStatus { get; set; }
        /// <summary>
        /// A default KeyValuePair would carry key 0 rather than -1, so the constructor explicitly
        /// selects the -1 placeholder.
        /// </summary>
        public KeyValuePair<int, string> SelectedStatus { get; set; }

        public List<ViewCustomerService> listViewCustomerService
        {
            get;
            set;
        }
    }
}
