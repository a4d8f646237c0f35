/*
 * Two small types for a per-month charge-setting detail view. The first fetches a
 * Model.ViewChargeSettingByMonthDetail from Gloabal.ApartmentServer once, in its constructor, for
 * a client, year-month and charge setting. The second pairs a money amount with a color name.
 */
using Model;

namespace Client.CurrentReport.Views
{
    public class VMChargeSettingByMonth_Detail
    {
        private Model.ViewChargeSettingByMonthDetail _objViewChargeSettingByMonthDetail;

        public VMChargeSettingByMonth_Detail(int intClientID, int intYearMonth, int intChargeSettingID)
        {
            objViewChargeSettingByMonthDetail = Gloabal.ApartmentServer.Report_GetViewChargeSettingByMonthDetail(intClientID, intYearMonth, intChargeSettingID);
        }

        public ViewChargeSettingByMonthDetail objViewChargeSettingByMonthDetail
        {
            get { return _objViewChargeSettingByMonthDetail; }
            set { _objViewChargeSettingByMonthDetail = value; }
        }

    }

    public class VMChargeSettingByMonth_Detail_Content
    {
        /// <summary>
        /// Named WPF colors kept as strings; strColor is a free string, so it is not restricted to
        /// these three.
        /// </summary>
        public const string strChargedColor = "Black";
        public const string strByReturnedColor = "Red";
        public const string strPartialReturnedColor = "DarkViolet";

        private decimal _decMoney;
        private string _strColor;

        public decimal decMoney
        {
            get { return _decMoney; }
            set { _decMoney = value; }
        }

        public string strColor
        {
            get { return _strColor; }
            set { _strColor = value; }
        }
    }
}
