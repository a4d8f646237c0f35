using System;

namespace Model
{
    /// <summary>
    /// 收费项目按月查询的单元格明细：one client, one charge setting, one month (Report_GetViewChargeSettingByMonthDetail).
    /// The client reads no member of it yet (VChargeSettingByMonth_Detail.xaml binds nothing).
    /// </summary>
    public class ViewChargeSettingByMonthDetail : ModelBase
    {
        public ViewChargeSettingByMonthDetail() : base() { }
    }
}
