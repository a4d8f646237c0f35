using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 收费项目按月查询的单元格明细：one client, one charge setting, one month (Report_GetViewChargeSettingByMonthDetail).
    /// The client reads no member of it yet (VChargeSettingByMonth_Detail.xaml binds nothing).
    /// </summary>
    public class ViewChargeSettingByMonthDetail : ModelBase
    {
        public ViewChargeSettingByMonthDetail() : base() { }

        private List<ViewChargedHistory> _listViewChargedHistory;

        /// <summary>
        /// 收费记录 of the cell: the client's charged lines of the fee whose period starts in the month (each row's link
        /// opens its batch, intChargeBatchID)
        /// </summary>
        public List<ViewChargedHistory> listViewChargedHistory
        {
            get { return _listViewChargedHistory; }
            set
            {
                if (_listViewChargedHistory != value)
                {
                    _listViewChargedHistory = value;
                    base.OnPropertyChanged("listViewChargedHistory");
                }
            }
        }
    }
}
