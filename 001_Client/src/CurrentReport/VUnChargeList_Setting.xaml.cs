/*
 * A query screen for unpaid charges. It makes one VMUnChargeList_Setting and sets it as the
 * DataContext, so the bindings and all three handlers read and write that same instance. A query
 * can run only once both the start and end dates are set. Export runs only when listViewChargeItem
 * holds rows, and a hyperlink's Tag opens the detail window for that client.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ServiceModel;
using Model;
using Client.Utility;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    public partial class VUnChargeList_Setting : UserControl
    {
        Views.VMUnChargeList_Setting _View;
        public VUnChargeList_Setting()
        {
            this.InitializeComponent();
            _View = new Views.VMUnChargeList_Setting();
            this.DataContext = _View;
        }

        //查询
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {          
            // Both dates are checked before Query runs, so Query never sees an empty start or end
            // date from this screen.
            if ((!_View.dtmStartDate.HasValue))
            {
                MessageBox.Show("请输入欠费开始时间", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if ((!_View.dtmEndDate.HasValue))
            {
                MessageBox.Show("请输入欠费结束时间", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            UiServices.SetBusyState();
            // Query reports failure as text rather than by throwing; a null or empty string means
            // success, and anything else is shown in a modal error dialog.
            string strError = _View.Query();
            if (!string.IsNullOrEmpty(strError))
            {
                Client.CommonForm.VErrorMessage v = new Client.CommonForm.VErrorMessage(strError);
                v.ShowDialog();
            }
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            // A DBNull Tag means the bound row has no client ID, so the click does nothing.
            if (hyperlink.Tag is System.DBNull)
            {
                return;
            }
            // int.Parse throws if the Tag is not numeric text.
            int intClientID = int.Parse(hyperlink.Tag.ToString());
            Client.CommonForm.VClientDetail v = new Client.CommonForm.VClientDetail(intClientID);
            // Show is modeless, so several detail windows can be open at once.
            v.Show();
        }

        //导出execl
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // The null test comes first because Count() on a null sequence would throw.
            if (_View.listViewChargeItem == null || _View.listViewChargeItem.Count() == 0)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            UiServices.SetBusyState();
            _View.ExportExcel();
        }
    }
}
