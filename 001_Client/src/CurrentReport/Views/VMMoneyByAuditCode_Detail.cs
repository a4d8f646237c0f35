/*
 * Loads the audit-batch detail rows for one audit code when constructed. It exposes their count
 * and total charged money, both recomputed from the list on every read. ExportExcel copies every
 * row into a DataTable with fixed headings and passes it to ExcelUtility. The class does not
 * derive from ViewModelBase and raises no change notifications, so the list is fetched once per
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    class VMMoneyByAuditCode_Detail
    {
        #region Property

        private List<ViewAuditDetail> _listViewAuditDetail;
        public List<ViewAuditDetail> listViewAuditDetail
        {
            get { return _listViewAuditDetail; }
            set { _listViewAuditDetail = value; }
        }

   

        /// <summary>
        /// Returns 0 rather than throwing while the list is null.
        /// </summary>
        public int intTotalCount
        {
            get
            {
                if (listViewAuditDetail == null)
                {
                    return 0;
                }
                return listViewAuditDetail.Count;
            }
        }

        public decimal decTotalChargeMoney
        {
            get
            {
                if (listViewAuditDetail == null)
                {
                    return 0;
                }
                // An empty list sums to 0. For two rows of 12.50 and 7.5 the total is 20.00.
                return listViewAuditDetail.Sum(c => c.decChargeMoneyOfBatch);
            }
        }    

          #endregion



        public VMMoneyByAuditCode_Detail(string strAuditCode)
        {
            listViewAuditDetail = Gloabal.ApartmentServer
                .Report_GetViewAuditByCode(Gloabal.intApartmentInfoID, strAuditCode);
        }

        public void ExportExcel()
        {
            DataTable dataTable = new DataTable("审核批次明细");
            dataTable.Columns.Add("操作日期");
            dataTable.Columns.Add("客户编号");
            dataTable.Columns.Add("客户姓名");
            dataTable.Columns.Add("提交审核时间");
            dataTable.Columns.Add("审核通过时间");
            dataTable.Columns.Add("审核备注");
            dataTable.Columns.Add("实收金额");
            dataTable.Columns.Add("审核批次号");
            dataTable.Columns.Add("打印流水号");

            foreach (var detail in listViewAuditDetail)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["操作日期"] = detail.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss");
                // The apostrophe is prepended only to the code columns (house code, audit code,
                // print serial). This follows the spreadsheet convention for keeping such values
                // as text.
                dataRow["客户编号"] = "'" + detail.strHouseCode;
                dataRow["客户姓名"] = detail.strClientName;
                dataRow["提交审核时间"] = detail.dtmAuditSend.ToString("yyyy-MM-dd HH:mm:ss");
                dataRow["审核通过时间"] = detail.dtmAuditPass.ToString("yyyy-MM-dd HH:mm:ss");
                dataRow["审核备注"] = detail.strAuditMemo;
                // G29 drops trailing zeros, so 12.50 is written as 12.5 and 100.00 as 100.
                dataRow["实收金额"] = detail.decChargeMoneyOfBatch.ToString("G29");
                dataRow["审核批次号"] = "'" + detail.strAuditCode;
                dataRow["打印流水号"] = "'" + detail.strPrintSn;

                dataTable.Rows.Add(dataRow);
         
            }

            ExcelUtility excel = new ExcelUtility();
            excel.SetDataTable(dataTable);
        }
    }
}
