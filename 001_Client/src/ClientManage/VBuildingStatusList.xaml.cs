/*
 * Code-behind for the building-status list window, bound to a VMBuildingStatusList model. Add and
 * edit open modal dialogs and reload the list only when the dialog returns true. Delete asks for
 * confirmation first and then asks the model to remove the status whose ID is in the link's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.ClientManage.Views;
namespace Client.ClientManage
{
    /// <summary>
    /// VBuildingStatusList.xaml 的交互逻辑
    /// </summary>
    public partial class VBuildingStatusList : Window
    {
        /// <summary>
        /// Model behind the bindings; handlers call Refresh and DeleteBuildingStatus on it.
        /// </summary>
        private Client.ClientManage.Views.VMBuildingStatusList _View;
        public VBuildingStatusList()
        {
            InitializeComponent();
            _View = new Client.ClientManage.Views.VMBuildingStatusList();
            this.DataContext = _View;
            this.Activate();
        }

        #region EventHandlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        { 
            this.Close();
        }

        /// <summary>
        /// 添加状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddBuildingStatus_Click(object sender, RoutedEventArgs e)
        {
            VAddBuildingStatus _VAddBuildingStatus = new VAddBuildingStatus();
            //关闭后刷新
            if (_VAddBuildingStatus.ShowDialog() == true)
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
            // The Tag holds the status ID; int.Parse throws if it is not a whole number.
            int intText = int.Parse(HlinkEdit.Tag.ToString());
            VEditBuildingStatus _VEditBuildingStatus = new VEditBuildingStatus(intText);
            if (_VEditBuildingStatus.ShowDialog() == true)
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
            // Confirmation comes before the Tag is read, so cancelling leaves everything
            // untouched.
            if (MessageBox.Show("确实要删除吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }

            Hyperlink HlinkDelete = sender as Hyperlink;
            int intText = int.Parse(HlinkDelete.Tag.ToString());
            string strError = _View.DeleteBuildingStatus(intText);
            // An empty result counts as success; otherwise the string is the number of houses
            // still in this status, and it is shown in the warning.
            if (!string.IsNullOrEmpty(strError))
            {
                MessageBox.Show("不能删除此状态，因为有" + strError + "户房屋是此状态", "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
        #endregion
    }
}
