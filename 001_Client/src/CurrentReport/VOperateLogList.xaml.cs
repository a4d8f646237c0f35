/*
 * Code-behind for a user control that lists operation log entries. The constructor creates a
 * VMOperateLogList and sets it as the DataContext, and each click handler forwards its work to
 * that view model. Delete runs only when at least one row is checked and the user confirms. Export
 * runs only when the list has rows, and the UI is marked busy before the export starts.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Client.CurrentReport.Views;
using System.ServiceModel;
using Client.Utility;
using Model;
using System.Windows.Threading;
using Microsoft.Win32;

namespace Client.CurrentReport
{
    public partial class VOperateLogList : UserControl
    {
        /// <summary>
        /// The single view model for this control, shared by every handler below.
        /// </summary>
        VMOperateLogList _View;

        public VOperateLogList()
        {
            InitializeComponent();
            _View = new VMOperateLogList();
            DataContext = _View;
        }

        private void linkQueryClick(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

        private void chkCheckAllClick(object sender, RoutedEventArgs e)
        {
            var chk = sender as CheckBox;
            // The checkbox's state is passed on, so the view model checks or unchecks every row
            // together.
            _View.CheckAll(chk.IsChecked.Value);
        }

        private void linkDeleteClick(object sender, RoutedEventArgs e)
        {
            // A null list and a list with no checked rows are handled the same way: a warning is
            // shown and nothing is deleted.
            if (_View.listOperateLog == null || _View.listOperateLog.Count(c => c.blnChecked == true) == 0)
            {
                System.Windows.MessageBox.Show("请选择要删除的项", string.Empty, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            // DeleteSelected runs only when the user answers OK; Cancel leaves the list unchanged.
            if (System.Windows.MessageBox.Show("确定要删除吗", string.Empty, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question)
                == System.Windows.MessageBoxResult.OK)
            {
                _View.DeleteSelected();
            }
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listOperateLog == null || _View.listOperateLog.Count == 0)
            {
                System.Windows.MessageBox.Show("没有需要导出的数据", string.Empty, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            // The busy state is set before ExportExcel runs.
            UiServices.SetBusyState();
            _View.ExportExcel();
        }
    }
}
