/*
 * WPF code-behind that forwards button and link clicks to a VMChargeAll view model, which is built
 * with the gvUnCharged grid and set as the data context. Most handlers first check that the bound
 * table has rows or selected rows, then call the view model to query, select, charge, print,
 * export or delete. The charge and print handlers read the print radio buttons to set the receipt
 * options. Viewing a client's items opens a dialog on cloned copies, then removes from the view
 * model only the items the dialog dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.ChargeClient.Views;
using Client.ChargeClientMany.Views;
using Client.CommonForm;
using Client.Utility;

namespace Client.ChargeClientMany {
    /// <summary>
    /// VChargeAll.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeAll : UserControl {
        #region PrivateVariable
        /// <summary>
        /// Shared by every handler; it is assigned in the constructor, so the handlers use it
        /// without a null check.
        /// </summary>
        private VMChargeAll _View;
        #endregion PrivateVariable

        #region Constructor

        public VChargeAll() {
            InitializeComponent();
            // The view model is given the grid first and then becomes the DataContext, so the XAML
            // bindings resolve against it.
            _View = new VMChargeAll(gvUnCharged);
            DataContext = _View;
        }
        #endregion Constructor

        #region EvenHandling
        private void btnQuery_Click(object sender, RoutedEventArgs e) {
            UiServices.SetBusyState();
            _View.Refresh();
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e) {
            Hyperlink link1 = sender as Hyperlink;
            // A null or DBNull Tag means the row has no client ID, so no detail window opens.
            if (link1 == null || link1.Tag == null || link1.Tag == DBNull.Value) {
                return;
            }

            // int.Parse throws if the Tag text is not an integer.
            int intClientID = int.Parse(link1.Tag.ToString());
            VClientDetail win = new VClientDetail(intClientID);
            win.Show();
        }

        private void chkSelAllClient_Click(object sender, RoutedEventArgs e) {
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 0) {
                return;
            }
            CheckBox chk = sender as CheckBox;
            _View.CheckAll(chk.IsChecked.Value);
        }

        private void btnViewDetail_Click(object sender, RoutedEventArgs e) {
            Button btn = sender as Button;
            int intClientID = int.Parse(btn.Tag.ToString());

            //列表复制一份,放到编辑窗口里.防止直接修改原始数据源.
            List<ViewChargeItemExt> listTemp = new List<ViewChargeItemExt>();
            // Only this client's items are copied, matched on ViewChargeItem.intClientID.
            foreach (ViewChargeItemExt view in _View.listViewChargeItemExt.Where(c => c.ViewChargeItem.intClientID == intClientID)) {
                ViewChargeItemExt newView = new ViewChargeItemExt() {
                    intChargeItemID = view.intChargeItemID,
                    ViewChargeItem = view.ViewChargeItem.Clone()
                };
                listTemp.Add(newView);
            }

            VUnchargeDetail win = new VUnchargeDetail(listTemp);
            // Nothing changes unless the dialog returns true; cancelling keeps every original
            // item.
            if (win.ShowDialog() == true) {
                List<int> listOldID = _View.listViewChargeItemExt.Where(c => c.ViewChargeItem.intClientID == intClientID).Select(c => c.intChargeItemID).ToList();
                List<int> listNewID = win._View.listViewChargeItemExt.Select(c => c.intChargeItemID).ToList();

                // For example, old IDs {3,5,8} and dialog IDs {3,8} give deleted {5}.
                IEnumerable<int> listDeleted = listOldID.Where(a => !listNewID.Contains(a));

                 _View.RemoveChargeItem(intClientID, listDeleted.ToList());
            }
        }

        private void linkCharge_Click(object sender, RoutedEventArgs e) {
            // A null IsSelected counts as not selected, so at least one row must be explicitly
            // true.
            if (_View.tblBind == null || _View.tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected") == true) == 0) {
                MessageBox.Show("请选择要收费的项", string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (MessageBox.Show("确认要收费吗", string.Empty, MessageBoxButton.OKCancel,
                MessageBoxImage.Question) != MessageBoxResult.OK) {
                return;
            }

            bool reciptDetail = true;//是否结账时打印明细
            bool reciptByMonth = true;//结账时打印应收,还是打印按月计算的费用

            // Checking rbPrint_No turns off detail printing; otherwise details print.
            if (rbPrint_No.IsChecked == true) {
                reciptDetail = false;
            }

            // As coded, a checked rbPrint_ByMonth sets reciptByMonth to false.
            if (rbPrint_ByMonth.IsChecked == true) {
                reciptByMonth = false;
            }

            UiServices.SetBusyState();
            _View.SaveCharge(reciptDetail, reciptByMonth);
        }

        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e) {
            _View.SelectContinous();
        }

        private void linkCancelSelect_Click(object sender, RoutedEventArgs e) {
            _View.CacelSelect();
        }

        /// <summary>
        /// Printing without charging only reads the by-month option; the detail option is not used
        /// here.
        /// </summary>
        private void linkPrintWithoutCharge_Click(object sender, RoutedEventArgs e) {
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 0) {
                return;
            }
            bool reciptByMonth = true;//结账时打印应收,还是打印按月计算的费用

            if (rbPrint_ByMonth.IsChecked == true) {
                reciptByMonth = false;
            }

            _View.PrintWithoutCharge(reciptByMonth);
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e) {

            // Export requires at least one row whose IsSelected is true.
            if (_View.listViewChargeItemExt == null || _View.tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected") == true) == 0) {
                MessageBox.Show("没有数据需要导出",string.Empty,MessageBoxButton.OK,MessageBoxImage.Error);
                return;
            }
            _View.ExportExcel();
        }

        private void btnDeleteClient_Click(object sender, RoutedEventArgs e) {
            Button btn = sender as Button;
            // The button's Tag holds the client ID; this handler shows no confirmation before
            // DeleteClient.
            int intClientID = int.Parse(btn.Tag.ToString());

            _View.DeleteClient(intClientID);
        }

        #endregion EvenHandling

    }
}
