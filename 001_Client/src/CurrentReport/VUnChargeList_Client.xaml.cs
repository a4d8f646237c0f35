/*
 * Code-behind for a view that lists clients with unpaid charges in the grid gvUnCharged and sends
 * each user action to the VMUnChargeList_Client view model, which is also the DataContext. A query
 * runs only after both the start and end dates are filled in. The print, Excel export, detail
 * export and SMS actions each first require at least one row in tblBind marked IsSelected.
 * Printing opens a popup whose two buttons call Print with merged or unmerged output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.Utility;
using Model;
using Client.CommonForm;
using System.Data;
using Client.CurrentReport.Views;
using Microsoft.Win32;

namespace Client.CurrentReport
{
    /// <summary>
    /// 欠费信息表
    /// </summary>
    public partial class VUnChargeList_Client : UserControl
    {

        /// <summary>
        /// The one view model every handler reads and calls; it holds the date range, the bound
        /// table tblBind and the charge item list listViewChargeItem.
        /// </summary>
        private VMUnChargeList_Client _View;
        public VUnChargeList_Client()
        {
            InitializeComponent();
            // The grid is passed to the view model before the control's DataContext is set to it.
            _View = new VMUnChargeList_Client(gvUnCharged);
            this.DataContext = _View;
            
        }
        //生成报表
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            
           
            // The start date is checked before the end date, so at most one missing-date message
            // shows per click.
            if (!_View.dtmStartDate.HasValue)
            {
                MessageBox.Show("请输入欠费开始时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (!_View.dtmEndDate.HasValue)
                {
                    MessageBox.Show("请输入欠费结束时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    UiServices.SetBusyState();
                   // Refresh returns error text; null or empty means the query ran without error,
                   // and anything else opens in the error dialog.
                   string strErr=_View.Refresh();
                   if (!string.IsNullOrEmpty(strErr))
                   {
                       VErrorMessage frmerr = new VErrorMessage(strErr);
                       frmerr.ShowDialog();
                   }
                }
            }
          

        }
        //查看客户详细信息
        private void linkViewClientDetail(object sender, RoutedEventArgs e)    
        {
            // A Tag of DBNull means the row has no client ID, so no detail window opens.
            if ((sender as Hyperlink).Tag == DBNull.Value)
                return;
            Hyperlink link = sender as Hyperlink;
            int intClientID =int.Parse(link.Tag.ToString());
            CommonForm.VClientDetail winClientDetail = new CommonForm.VClientDetail(intClientID);
            winClientDetail.Show();
        }
        private void linkPrintNotify_Click(object sender, RoutedEventArgs e)
        {
            // A null table, or no row whose IsSelected is true, blocks printing; a null IsSelected
            // counts as unselected. The export, detail export and SMS handlers use the same check.
            if (_View.tblBind == null || _View.tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected")==true) == 0)
            {
                MessageBox.Show("请选择要打印的客户", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Toggling lets a second click close the popup without printing.
            popPrintOption.IsOpen = !popPrintOption.IsOpen;
        }
        private void chkSelAllClient_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            _View.CheckAll(chk.IsChecked.Value);
        }
        private void rbMerginPrint_Click(object sender, RoutedEventArgs e)
        {
            popPrintOption.IsOpen = false;     
            // Passing true asks for merged printing; the other print button passes false.
            _View.Print(true);
        }

        private void rbNoMerginPrint_Click(object sender, RoutedEventArgs e)
        {
            popPrintOption.IsOpen = false;
            _View.Print(false);
        }


        //导出Excel
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            if (_View.tblBind == null || _View.tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected")==true) == 0)
            {
                MessageBox.Show("请选择要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            UiServices.SetBusyState();
            _View.ExportExcel();
        }
      
        //查看客户上的欠费账单详细
        private void btnViewDetail_Click(object sender, RoutedEventArgs e)
        {
         
           
            Button btn = sender as Button;
             int intClientID = int.Parse(btn.Tag.ToString());
             // The window receives the view model's current date range through .Value.
             VUnchargedDetail winUnchargedDetail = new VUnchargedDetail(intClientID, _View.dtmStartDate.Value, _View.dtmEndDate.Value, false);
            winUnchargedDetail.Show();
           
        }

        //发送短信
        private void linkSms_Click(object sender, RoutedEventArgs e)
        {
            if (_View.tblBind == null || _View.tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected")==true) == 0)
            {
                MessageBox.Show("请选择要发短信的客户", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Gathers the client IDs of the selected rows.
            List<int> listClientID =_View.tblBind.AsEnumerable().Where(c => c.Field<bool?>("IsSelected") == true).Select(c => c.Field<int>("intClientID")).ToList();
            // Counts distinct selected clients whose charge items have an empty SMS number. For
            // example, with 3 selected clients and 1 lacking a number, iNoPhone is 1.
            int iNoPhone = _View.listViewChargeItem.Where(c => listClientID.Contains(c.intClientID.Value) && string.IsNullOrEmpty(c.strSMPhone)).Select(c => c.intClientID).Distinct().Count();
            // If every selected client lacks a number, as when 3 of 3 do, nothing is sent.
            if (iNoPhone == _View.listViewChargeItem.Where(c => listClientID.Contains(c.intClientID.Value)).Select(c => c.intClientID).Distinct().Count())
            {
                MessageBox.Show("没有客户录入短信号码，不能发送短信", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return ;
            }
            if (iNoPhone > 0)
            {
                string strMsg=string.Format("有{0}个客户没有录入短信号码，继续对其它客户发送短信吗",iNoPhone);
                // Only OK continues; the clients without a number are left out.
                if (MessageBox.Show(strMsg, "", MessageBoxButton.OKCancel, MessageBoxImage.Error) != MessageBoxResult.OK)
                    return;
            }
            // Passes only charge items that have an SMS number, which can include several items
            // for the same client.
            VSendUnchargeSms win = new VSendUnchargeSms(_View.listViewChargeItem.Where(c => listClientID.Contains(c.intClientID.Value) && !string.IsNullOrEmpty(c.strSMPhone)).ToList());
            win.ShowDialog();

        }

        /// <summary>
        /// 连续选中欠费客户
        /// </summary>
        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            // The view model decides which clients count as continuous and selects them.
            _View.SelectContinous();
        }
        /// <summary>
        /// 取消选中
        /// </summary>
        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            _View.CacelSelect();
        }

        private void linkExportExcelDetail_Click(object sender, RoutedEventArgs e)
        {
            if (_View.tblBind == null || _View.tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected") == true) == 0)
            {
                MessageBox.Show("请选择要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            UiServices.SetBusyState();
            // The detail export runs behind the same selection check as the summary export.
            _View.ExportExcelDetail();
        }

    }

}
