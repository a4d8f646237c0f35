/*
 * A WPF list control for entering meter readings row by row, with a VMMeterInputList view model as
 * its DataContext that every handler reads and calls. Link and button handlers check the input or
 * the current selection, then hand querying, moving, clearing, exporting and importing to the view
 * model, and refresh it after a dialog confirms. Arrow, Return and Up keys move focus between the
 * named text boxes of a row and between rows, found through the ListBox's item containers. Focus
 * handlers save a row when a box loses focus and its values are complete, and swap a mouse handler
 * so one click into an unfocused box selects all of its text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using dragonz.actb.provider;
using Client.MeterInput.Views;
using Client.CommonForm;

namespace Client.MeterInput
{
    /// <summary>
    /// VMeterInputList.xaml 的交互逻辑
    /// </summary>
    public partial class VMeterInputList : UserControl
    {
        /// <summary>
        /// Created once in the constructor; its listViewMeterInput is the row source every handler
        /// indexes and searches by intID.
        /// </summary>
        VMMeterInputList _View;
        public VMeterInputList()
        {
            InitializeComponent();

            // Gloabal.listHouseCode is used both as the items source and as the static
            // auto-complete provider's list.
            this.txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            this.txtHouseCode.AutoCompleteManager.DataProvider = new SimpleStaticDataProvider(Gloabal.listHouseCode);
             this.txtHouseCode.AutoCompleteManager.AutoAppend = true;
            _View = new VMMeterInputList();
            DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // A query needs a chosen month; without one nothing is refreshed.
            if (!_View.dtmInputDate.HasValue)
            {
                MessageBox.Show("请选择数据所在月份", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            _View.Refresh();
        }
   
        //移动焦点
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //向右
            if (e.Key == Key.Right)
            {
                //当前对象
                TextBox txtCurrent = sender as TextBox;
                //行容器
                ListBoxItem listItem = Common.FindVisualParent<ListBoxItem>(txtCurrent);
                //获取此行全部对象
                IEnumerable<TextBox> listText = Common.FindVisualChildren<TextBox>(listItem);

                TextBox txtNextControl;

                ////取得焦点guidisplay name
                string strNextTextName;

                // Right moves txtStartData to txtEndData to txtTimes to txtWaste; any other name,
                // including the last box txtWaste, returns and leaves focus where it is.
                switch (txtCurrent.Name)
                {
                    case "txtStartData":
                        strNextTextName = "txtEndData";
                        break;
                    case "txtEndData":
                        strNextTextName = "txtTimes";
                        break;
                    case "txtTimes":
                        strNextTextName = "txtWaste";
                        break;
                    default:
                        return;
                           
                }

                //获取下一个焦点对象
                txtNextControl = listText.Single(c => c.Name == strNextTextName);

                txtNextControl.Focus();

            }
            else if (e.Key == Key.Left)
            {
                //当前对象
                TextBox txtCurrent = sender as TextBox;
                //行容器
                ListBoxItem listItem = Common.FindVisualParent<ListBoxItem>(txtCurrent);
                //获取此行全部对象
                IEnumerable<TextBox> listText = Common.FindVisualChildren<TextBox>(listItem);

                TextBox txtNextControl;

                ////取得焦点guidisplay name
                string strNextTextName;

                // Left walks the same order in reverse; txtStartData and unnamed boxes fall
                // through to the return.
                switch (txtCurrent.Name)
                {                  
                    case "txtWaste":
                        strNextTextName = "txtTimes";
                        break;
                    case "txtTimes":
                        strNextTextName = "txtEndData";
                        break;
                    case "txtEndData":
                        strNextTextName = "txtStartData";
                        break;
                    default:
                        return;

                }

                //获取下一个焦点对象
                txtNextControl = listText.Single(c => c.Name == strNextTextName);

                txtNextControl.Focus();



            }
            else if (e.Key == Key.Down || e.Key == Key.Return)
            {
                //当前对象
                TextBox txtCurrent = sender as TextBox;
                //行容器
                ListBoxItem listItem = Common.FindVisualParent<ListBoxItem>(txtCurrent);


                //获取视图中行序号
                int intRowIndex = this.lvMeter.ItemContainerGenerator.IndexFromContainer(listItem);

                // The last row has no row below. With 5 rows, index 4 gives 4 + 1 > 4, so Down or
                // Return on it does nothing.
                if (intRowIndex + 1 > _View.listViewMeterInput.Count - 1)
                {
                    return;
                }

               
                ListBoxItem itemNext = (ListBoxItem)(this.lvMeter.ItemContainerGenerator.ContainerFromIndex(intRowIndex + 1));

                //获取此行全部对象
                IEnumerable<TextBox> listText = Common.FindVisualChildren<TextBox>(itemNext);
                // Picking the box with the same name in the next row keeps the cursor in the same
                // column.
                TextBox txtNextControl = listText.Single(c => c.Name == txtCurrent.Name);
                txtNextControl.Focus();
          
               
            }
            else if (e.Key == Key.Up)
            {
                //当前对象
                TextBox txtCurrent = sender as TextBox;
                //行容器
                ListBoxItem listItem = Common.FindVisualParent<ListBoxItem>(txtCurrent);

                //获取视图中行序号
                int intRowIndex = this.lvMeter.ItemContainerGenerator.IndexFromContainer(listItem);

                // The first row (index 0) has no row above, so Up on it does nothing.
                if (intRowIndex - 1 < 0)
                {
                    return;
                }

                ListBoxItem itemNext = (ListBoxItem)(this.lvMeter.ItemContainerGenerator.ContainerFromIndex(intRowIndex - 1));

                //获取此行全部对象
                IEnumerable<TextBox> listText = Common.FindVisualChildren<TextBox>(itemNext);
                TextBox txtNextControl = listText.Single(c => c.Name == txtCurrent.Name);
                txtNextControl.Focus();
            }
        }

        //失去焦点
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                // Added on every loss of focus and removed again in txt_GotFocus, so the mouse
                // handler is only live while the box is unfocused.
                txt.PreviewMouseDown += new MouseButtonEventHandler(txt_PreviewMouseDown);
            }

            // The box's Tag holds the row's intID as text; int.Parse throws if it is not an
            // integer.
            int intID = int.Parse(txt.Tag.ToString());

            //获取对象
            Model.ViewMeterInput dbMeter = _View.listViewMeterInput.Single(c => c.intID == intID);

            //开始数据为空，或者结束数据为空，或者结束数据小于开始数据，或者倍率为空时
            if (!dbMeter.decStartData.HasValue || !dbMeter.decEndData.HasValue || (dbMeter.decEndData < dbMeter.decStartData || !dbMeter.decTimes.HasValue))
            {
              
                return;
            }

            //保存数据
            _View.SaveMeterData(intID);       
        }

        //全选/全不选
        private void chkSelAllClient_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // IsChecked.Value throws when the check box is in its null (third) state.
            _View.CheckAll(chk.IsChecked.Value);
        }

      

     

        //抄表数据入新的月份
        private void linkMoveDataToMonth_Click(object sender, RoutedEventArgs e)
        {
            // At least one selected row is needed before the month dialog opens.
            if (_View.listViewMeterInput.Count(c => c.blnIsSelected) == 0)
            {
                MessageBox.Show("请选择要移动数据的项", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            VSelectNewMonth ctrlSelectMonth = new VSelectNewMonth();
            
            // The move runs only when the dialog returns true; its chosen date is turned into a
            // year-month value by Model.EnumHelper.intYearMonth.
            if (ctrlSelectMonth.ShowDialog().GetValueOrDefault())
            {           
                //移动数据
                List<string> listErrRoomCode = _View.MoveDataToNewMonth(Model.EnumHelper.intYearMonth(ctrlSelectMonth.dtpMeterMonth.SelectedDate.Value));
                //检查是否有错误
                if (listErrRoomCode.Count > 0)
                {
                    //错误房间号
                    string strErrRoomCode = string.Empty;
                    // Each room code the move rejected becomes one tab-separated line of the error
                    // text.
                    foreach (string strRoomCode in listErrRoomCode)
                    {
                        strErrRoomCode += strRoomCode + "\t指定月份已经有未收费的抄表数据\r\n";
                    }

                    VErrorMessage win = new VErrorMessage(strErrRoomCode);
                    win.ShowDialog();
                }
                else
                {
                    // The list is refreshed only when no room failed; after a partial failure the
                    // error window is shown and the list is not refreshed.
                    _View.Refresh();
                }

            }
        }

        //清空抄表数据
        private void linkEmptyData_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewMeterInput.Count(c => c.blnIsSelected) == 0)
            {
                MessageBox.Show("请选择要清空数据的项", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            //查找已选择并且收费状态为1的数据
            if (_View.listViewMeterInput.Count(c => c.blnIsSelected && c.intChargeStatus == 1) == 0)
            {
                MessageBox.Show("没有数据需要清除", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (MessageBox.Show("确实要清空抄表数据吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // Clearing runs only after the user confirms with OK.
                _View.EmptySelectedData();
            }         
        }

        //清除数据
        private void btnClearData_Click(object sender, RoutedEventArgs e)
        {
            Button btnClearData = sender as Button;
            // Each row's clear button carries that row's intID in its Tag.
            int intID = int.Parse(btnClearData.Tag.ToString());

            _View.ClearThisData(intID);
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty list means no query has filled it yet, so the export is blocked.
            if (_View.listViewMeterInput == null || _View.listViewMeterInput.Count() == 0)
            {
                MessageBox.Show("没有数据可以导出，请尝试先进行查询操作", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            //导出excel
            _View.ExportExcel();
     
        }

        private void linkImportExcel_Click(object sender, RoutedEventArgs e)
        {       
            //显示导入精灵
            VMeterInport ctrlMeterInport = new VMeterInport();

            // The list is refreshed only when the import dialog returns true.
            if (ctrlMeterInport.ShowDialog().GetValueOrDefault())
            {
                _View.Refresh();
            }

        }

        //选择连续记录
        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            // Selection of a continuous range is left wholly to the view model.
            _View.SelectContinous();
        }

        //取消全选
        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            // Clears the selection through the view model.
            _View.CacelSelect();
        }

        //获取键盘焦点，选择全部文本段
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                TextBox txtBox = sender as TextBox;
                // Selecting all text lets a new value replace the old one without deleting it
                // first.
                txtBox.SelectAll();

                // Once the box has focus, the mouse handler is removed so later clicks place the
                // caret normally.
                txtBox.PreviewMouseDown -= new MouseButtonEventHandler(txt_PreviewMouseDown);
            }
        }

        //点击文本框获取焦点
        private void txt_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                txtBox.Focus();


                // Marking the event handled stops the default mouse-down from placing the caret,
                // so the SelectAll done in txt_GotFocus is kept.
                e.Handled = true;
            }
        }
    }
}
