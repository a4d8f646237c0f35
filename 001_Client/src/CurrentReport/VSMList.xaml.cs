/*
 * Code-behind for a list control: the constructor creates one VMSMList, makes it the data context,
 * and collapses the batch-delete panel when Gloabal.HaveAuth(63) is false. Every click handler
 * forwards to that same instance, so query, selection, delete and export all act on its
 * ListMsgLog. Delete and export check the list first and show an error box instead of calling the
 * view model when there is nothing to act on.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
	/// <summary>
	/// VSMList.xaml 的交互逻辑
	/// </summary>
	public partial class VSMList : UserControl
	{
		VMSMList _View = null;

		public VSMList()
		{
			this.InitializeComponent();

            _View = new VMSMList();
            // Binding the XAML to the instance the handlers call keeps the displayed list and the
            // handler actions on the same state.
            this.DataContext = _View;

            if (!Gloabal.HaveAuth(63))
            {
                this.stackDeleteBatch.Visibility = Visibility.Collapsed;
            }
		}

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

        private void linkDelete_Click(object sender, RoutedEventArgs e)
        {
            // A null list or zero selected rows both stop here, so DeleteMsg is reached only with
            // at least one selected row and after the user confirms.
            if (_View.ListMsgLog == null || _View.ListMsgLog.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请选择要删除的项", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (MessageBox.Show("确实要删除吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                _View.DeleteMsg();
            }
        }

        private void chkSelAllMsgt_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            _View.SelectAll(chk.IsChecked.Value);
        }

        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            _View.SelectContinous();
        }

        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            _View.CacelSelect();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export checks only that rows exist, not that any are selected.
            if (_View.ListMsgLog == null || _View.ListMsgLog.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.ExportExcel();
        }
        
	}
}
