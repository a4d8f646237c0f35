/*
 * Drop-down control for choosing building statuses. A popup holds a tree bound to a
 * VMSelectBuildingStatus, and the chosen IDs are published through a two-way dependency property.
 * OK saves the checked state and copies the view model's ID list into that property. Cancel
 * restores the last saved state. Closing the popup any other way also restores it.
 * blnPopupCloseByHand lets the Closed handler tell these cases apart, so each button sets it
 * before clearing IsOpen.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.CodeDom.Compiler;
using Client.Utility;
using Client.CommonForm.Views;
using Model;

namespace Client.CommonForm
{
    /// <summary>
    /// 功能：楼栋状态下拉选项
    /// </summary>
    public partial class VSelectBuildingStatus : UserControl, INotifyPropertyChanged
    {
        Views.VMSelectBuildingStatus _View;
        /// <summary>
        /// Set by the OK and Cancel buttons just before they close the popup, and reset by the
        /// Closed handler, so any other close triggers Restore.
        /// </summary>
        bool blnPopupCloseByHand = false;

        /// <summary>
        /// 获取已选择的Model.Model_BuildingStatus.intID集合，
        /// 空集合代表全选。
        /// </summary>
        public List<int> SelectedBuldingStatusIDs
        {
            get { return (List<int>)GetValue(SelectedBuildingStatusProperty); }
            set {  SetValue(SelectedBuildingStatusProperty, value); }
        }
        /// <summary>
        /// Binds two-way by default, so a parent binding receives the list assigned in btnOK_Click
        /// without declaring Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty SelectedBuildingStatusProperty =
             DependencyProperty.Register("SelectedBuldingStatusIDs", typeof(List<int>), typeof(VSelectBuildingStatus), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));         
	 

        #region 构造函数

        public VSelectBuildingStatus()
        {
            InitializeComponent();
            _View = new VMSelectBuildingStatus();
            // The tree binds to the view model, while the root grid binds to the control itself so
            // its XAML can reach SelectedBuldingStatusIDs.
            this.gridTree.DataContext = _View;
            this.gridRoot.DataContext = this;
        }


        #endregion

        #region 事件

        /// <summary>
        /// 取消已选择的查询范围，并恢复到上一次状态。
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this._View.Restore();
            blnPopupCloseByHand = true;
            popBuldingStatus.IsOpen = false;//关闭编辑框
        }

        /// <summary>
        /// 确定选择
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this._View.SaveChecked();
            this.SelectedBuldingStatusIDs = this._View.listSelectedStatusID;

            // Raised alongside the dependency property change, for listeners that subscribe to
            // PropertyChanged.
            OnPropertyChanged("SelectedBuldingStatusIDs");
            blnPopupCloseByHand = true;
            popBuldingStatus.IsOpen = false;//关闭编辑框
        }
   
        /// <summary>
        /// 打开编辑框
        /// </summary>
        private void btnSelBuildingStatus_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the popup, so a second click on the button closes it through the restoring
            // path.
            popBuldingStatus.IsOpen = !popBuldingStatus.IsOpen;
        }

        /// <summary>
        /// 关闭编辑框
        /// </summary>
        private void popBuildingStatus_Closed(object sender, System.EventArgs e)
        {
            if (!blnPopupCloseByHand)
            {
                this._View.Restore();//按关闭时，恢复之前的状态
            }
            // Reset here so the next close starts from the default, not-by-hand state.
            blnPopupCloseByHand = false;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
