using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.AdminTools.Views
{
    /// <summary>
    /// 修改收费记录：the current compound's charge batches operated between two days, by receipt number and client
    /// code; one row per batch with its money summed.
    /// </summary>
    public class VMChargeBatchListForEdit : ViewModelBase
    {
        private List<ViewChargedHistory> _listChargeBatch;

        public VMChargeBatchListForEdit()
        {
            dtmStartDate = DateTime.Today;
            dtmEndDate = DateTime.Today;
            Refresh();
        }

        public DateTime dtmStartDate { get; set; }
        public DateTime dtmEndDate { get; set; }

        /// <summary>
        /// 打印流水号 (a part)
        /// </summary>
        public string strPrintSn { get; set; }

        /// <summary>
        /// 客户编号 (a part)
        /// </summary>
        public string strHouseCode { get; set; }

        /// <summary>
        /// one row per batch: its first line, with the batch's money in decChargeMoney
        /// </summary>
        public List<ViewChargedHistory> listChargeBatch
        {
            get { return _listChargeBatch; }
            set
            {
                _listChargeBatch = value;
                OnPropertyChanged("listChargeBatch");
            }
        }

        public void Refresh()
        {
            List<ViewChargedHistory> listLine = Gloabal.ApartmentServer.Report_GetChargedHistory(Gloabal.intApartmentInfoID,
                dtmStartDate, dtmEndDate, strPrintSn, null, null, null, strHouseCode, null, null, null, null, null,
                ViewChargedHistory.OrderyWay.OperateDate, null, null, null, null, null, null);
            listChargeBatch = listLine.GroupBy(c => c.intChargeBatchID).Select(g =>
            {
                ViewChargedHistory objBatch = g.First();
                objBatch.decChargeMoney = g.Sum(c => c.decChargeMoney);
                return objBatch;
            }).ToList();
        }
    }
}
