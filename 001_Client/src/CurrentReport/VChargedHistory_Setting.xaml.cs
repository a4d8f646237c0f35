/*
 * Drives a charged-history report screen. It fills the house-code box and its autocomplete from
 * Gloabal.listHouseCode and sets both date pickers to the whole current day. It hands the grid
 * gvChargedHistory to the view model, which does the querying and Excel export. Hyperlinks in the
 * grid rows open client or charge detail windows, using the record ID stored in each link's Tag.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using Client.Utility;
using Client.CurrentReport.Views;
using Client.CommonForm;

namespace Client.CurrentReport
{
    /// <summary>
    /// VChargedHistory_Setting.xaml 的交互逻辑
    /// </summary>
    public partial class VChargedHistory_Setting : UserControl
    {
        private VMChargedHistory_Setting _View;
        public VChargedHistory_Setting()
        {
            InitializeComponent();

            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            txtHouseCode.AutoCompleteManager.DataProvider = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;

            System.Drawing.Font font = new System.Drawing.Font("宋体", 13, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));

            // Both date pickers get the same 13-point font.
            dtmStart.Font = font;
            dtmEnd.Font = font;

            // 默认为今天（凌晨到当天结束（包含））
            dtmStart.Value = DateTime.Now.Date;
            // Midnight plus one day minus one second gives the last second of today: a day's range
            // is 00:00:00 to 23:59:59 of the same date.
            dtmEnd.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            _View = new VMChargedHistory_Setting(gvChargedHistory);
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // The busy state is set before the view model call so the user sees feedback while the
            // query runs.
            UiServices.SetBusyState();

            // The pickers' current values are passed, so any range the user edited replaces the
            // default day.
            _View.Query(dtmStart.Value, dtmEnd.Value);
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink lk = sender as Hyperlink;

            // Links whose row has no Tag do nothing.
            if (lk.Tag == null)
            {
                return;
            }

            // Tag holds the row's client ID and must be a whole number, since it is parsed from its
            // string form.
            int intClientID = int.Parse(lk.Tag.ToString());
            CommonForm.VClientDetail vw = new CommonForm.VClientDetail(intClientID);
            vw.Show();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink lk = sender as Hyperlink;

            if (lk.Tag == null)
            {
                return;
            }

            // The Tag holds the charge record ID and, like the client link, must parse as an int.
            int intChargeRecordID = int.Parse(lk.Tag.ToString());
            VChargedDetail vw = new VChargedDetail(intChargeRecordID);
            vw.Show();
        }

        private void btnUndoOneItem_Click(object sender, RoutedEventArgs e)
        {
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();

            _View.ExportExcel();
        }
    }
}
