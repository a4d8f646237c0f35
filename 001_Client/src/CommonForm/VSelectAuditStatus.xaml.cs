/*
 * Lets the user pick audit statuses in a popup and exposes the chosen IDs through a two-way
 * bindable dependency property. The toggle button opens or closes the popup. OK tells the view
 * model to save its checked items, pushes its selected ID list into the property and raises
 * PropertyChanged. Cancel and clicking outside the popup both make the view model restore its
 * earlier selection. A flag set before the buttons close the popup tells the Closed handler
 * whether a button closed it.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Client.CommonForm.Views;
using System.ComponentModel;

namespace Client.CommonForm
{
    /// <summary>
    /// VSelectAuditStatus.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectAuditStatus : UserControl, INotifyPropertyChanged
    {
        private VMSelectAuditStatus _View;

        /// <summary>
        /// Registered under the name SelectedAuditStatusIDs, which the CLR wrapper below uses too;
        /// it defaults to null and binds two-way unless a binding says otherwise.
        /// </summary>
        public static readonly DependencyProperty SelectedAuditStatusProperty =
            DependencyProperty.Register("SelectedAuditStatusIDs", typeof(List<int>), typeof(VSelectAuditStatus), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public List<int> SelectedAuditStatusIDs
        {
            get { return (List<int>)GetValue(SelectedAuditStatusProperty); }
            set { SetValue(SelectedAuditStatusProperty, value); }
        }

        /// <summary>
        /// 标志弹出框是否是被人手动点击关闭
        /// </summary>
        private bool blnPopupCloseByHand = false;

        public VSelectAuditStatus()
        {
            InitializeComponent();

            _View = new VMSelectAuditStatus();

            // The tree binds to the view model, while the root grid binds to the control itself so
            // its XAML can reach SelectedAuditStatusIDs.
            gridTree.DataContext = _View;
            gridRoot.DataContext = this;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _View.Restore();

            // Set before IsOpen is cleared so that popAuditStatus_Closed does not restore again.
            blnPopupCloseByHand = true;
            popAuditStatus.IsOpen = false;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.SaveChecked();

            // Setting the property lets a two-way binding carry the saved IDs back to the host.
            SelectedAuditStatusIDs = _View.listSelectedStatusID;
            OnPropertyChanged("SelectedAuditStatusIDs");

            // Marks the close as deliberate so the Closed handler keeps the selection that was
            // just saved.
            blnPopupCloseByHand = true;
            popAuditStatus.IsOpen = false;
        }

        private void btnSelAuditStatus_Click(object sender, RoutedEventArgs e)
        {
            popAuditStatus.IsOpen = !popAuditStatus.IsOpen;
        }

        /// <summary>
        /// 属性变更事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void popAuditStatus_Closed(object sender, EventArgs e)
        {
            // 无操作时点击外部区域关闭界面，恢复选择
            if (!blnPopupCloseByHand)
            {
                _View.Restore();
            }

            // Reset after every close, so the next close counts as an outside click unless a
            // button sets the flag again.
            blnPopupCloseByHand = false;
        }
    }
}
