/*
 * WPF code-behind that shows a list of charged history rows and forwards each button or link click
 * to a view model created in the constructor. Every handler reads or changes state only through
 * that view model, which is also the window's DataContext. Export, bulk print and undo check their
 * input first and show a message box when it fails: no rows, no checked rows, more than one
 * client, or an undo the user cancels.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Client.CurrentReport.Views;


namespace Client.CurrentReport
{
    public partial class VAutopayDetail_BySetting 
    {
        private VMAutopayDetailBySetting _View;

        public VAutopayDetail_BySetting()
        {
            InitializeComponent();

            // Created once and never replaced, so data bindings and handlers always share the same
            // list.
            _View = new VMAutopayDetailBySetting();
            this.DataContext = _View;
        }

        private void linkQueryClick(object sender, RoutedEventArgs e)
        {
            Utility.UiServices.SetBusyState();

            _View.Refresh();
        }

        private void chkCheckAllClick(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            // Reading Value assumes the box is never in the indeterminate state, since a null
            // IsChecked would throw here.
            _View.CheckAll(chk.IsChecked.Value);
        }

        private void btnUndoOneItem_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确认要撤销吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                Button btn = sender as Button;
                // The button's Tag must hold the detail ID as numeric text, or int.Parse throws.
                int chargeBatchDetailID = int.Parse(btn.Tag.ToString());


                _View.Undo(chargeBatchDetailID);
            }
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewChargedHistoryExt == null || _View.listViewChargedHistoryExt.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            _View.ExportExcel();
        }


        private void linkPrint_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewChargedHistoryExt == null || _View.listViewChargedHistoryExt.Where(c => c.blnChecked).Count() == 0)
            {
                MessageBox.Show("请选择要打印的项", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Checked rows for clients 5 and 5 give one distinct ID and print, while clients 5 and
            // 7 give two and stop here.
            if (_View.listViewChargedHistoryExt.Where(c => c.blnChecked).Select(c => c.ViewChargedHistory.intClientID).Distinct().Count() != 1)
            {
                MessageBox.Show("一次只能打印一个客户", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }


            // Value assumes every checked row has a batch detail ID.
            _View.Print(_View.listViewChargedHistoryExt.Where(c => c.blnChecked).Select(c => c.ViewChargedHistory.intChargeBatchDetailID.Value));
        }



        private void btnPrintItem_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // Single throws unless exactly one listed row has this detail ID.
            int chargeBatchDetailID = int.Parse(btn.Tag.ToString());
            // PrintCharge takes the batch of the line, not the line itself.
            int intChargeBatchID = _View.listViewChargedHistoryExt.Single(c => c.ViewChargedHistory.intChargeBatchDetailID == chargeBatchDetailID).ViewChargedHistory.intChargeBatchID;

            Client.PrintTemplateManage.PrintHistory.PrintCharge(intChargeBatchID, false, true, true);
        }

    }
}
