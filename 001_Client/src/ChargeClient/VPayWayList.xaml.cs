/*
 * Code-behind for the payment-way list window, bound to a VMPayWayList model created in the
 * constructor. Add and edit open modal dialogs and reload the list only when the dialog returns
 * true. Delete looks up the row's name in the model's list, refuses two names kept for internal
 * use, asks for confirmation, and then asks the model to delete.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.ChargeClient.Views;
using Model;
namespace Client.ChargeClient
{
    /// <summary>
    /// VPayWayList.xaml 的交互逻辑
    /// </summary>
    public partial class VPayWayList : Window
    {
        /// <summary>
        /// Model behind the window's bindings; the handlers call Refresh and DeletePayWay on it.
        /// </summary>
        private Client.ChargeClient.Views.VMPayWayList _View;
        public VPayWayList()
        {
            InitializeComponent();
            _View = new VMPayWayList();
            this.DataContext = _View;
            this.Activate();
        }

        #region EventHandlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        { 
            this.Close();
        }

        /// <summary>
        /// 添加收款方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddBuildingStatus_Click(object sender, RoutedEventArgs e)
        {
            VAddPayWay _VAddPayWay = new VAddPayWay();
            //关闭后刷新
            if (_VAddPayWay.ShowDialog() == true)
            {
                _View.Refresh();
            }
           
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void linkEdit_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink HlinkEdit = sender as Hyperlink;
            // The hyperlink's Tag carries the payment-way ID; int.Parse throws if it is not a
            // whole number.
            int intText = int.Parse(HlinkEdit.Tag.ToString());
            VEditPayWay _VEditPayWay = new VEditPayWay(intText);
            if (_VEditPayWay.ShowDialog() == true)
            {
                _View.Refresh();
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void linkDelete_Click(object sender, RoutedEventArgs e)
        {
          

            Hyperlink HlinkDelete = sender as Hyperlink;
            int intTextValueID = int.Parse(HlinkDelete.Tag.ToString());

            // Single throws unless exactly one entry in listPayWay has this ID, so the ID must
            // come from the current list.
            string strText = _View.listPayWay.Single(c => c.intTextValueID == intTextValueID).strText;

            // These two names are refused before the confirmation box is shown, so the user is
            // never asked to confirm a delete that cannot happen.
            if (strText == "自动扣款")
            {
                MessageBox.Show( "不能删除此收款方式，因为系统内部要使用", "", MessageBoxButton.OK,  MessageBoxImage.Warning);
                return;
            }

            if (strText == "现金")
            {
                MessageBox.Show("不能删除此收款方式，因为系统内部要使用", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (MessageBox.Show("确实要删除吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }



            // An empty result counts as success; a non-empty one is the number of charge records
            // that use this payment way, and it is put into the warning.
            string strError = _View.DeletePayWay(intTextValueID);


            if (!string.IsNullOrEmpty(strError))
            {
                MessageBox.Show("不能删除此收款方式，因为有" + strError + "条收费记录使用了此收款方式", "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
        #endregion


      
    }
}
