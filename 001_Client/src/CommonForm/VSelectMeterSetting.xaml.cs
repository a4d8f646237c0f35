/*
 * Lets the user pick meter settings in a popup and publishes the chosen IDs through the bindable
 * SelectedSettingIDs property. The tree inside the popup is bound to a VMSelectMeterSetting view
 * model that holds the check marks. OK saves them, copies listSelectedID into the property and
 * raises PropertyChanged. Cancel, or closing the popup any other way, calls Restore so the edits
 * are dropped. The blnPopupCloseByHand flag tells the Closed handler which case applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CommonForm.Views;

namespace Client.CommonForm
{
    /// <summary>
    /// VSelectMeterSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectMeterSetting : UserControl, INotifyPropertyChanged
    {
        VMSelectMeterSetting _View;

        /// <summary>
        /// Registered with BindsTwoWayByDefault, so a binding on SelectedSettingIDs sends the
        /// chosen IDs back to its source without setting a mode; the default value is null until OK
        /// is pressed.
        /// </summary>
        public static readonly DependencyProperty SelectedSettingIDsProperty = DependencyProperty.Register(
        "SelectedSettingIDs", typeof(List<int>), typeof(VSelectMeterSetting), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public List<int> SelectedSettingIDs
        {
            get { return (List<int>)GetValue(SelectedSettingIDsProperty); }
            set { SetValue(SelectedSettingIDsProperty, value); }
        }

        /// <summary>
        /// 记录用户敲下了确定按钮还是点击了窗体的收起键
        /// </summary>
        bool blnPopupCloseByHand = false;

        public VSelectMeterSetting()
        {
            InitializeComponent();
            _View = new VMSelectMeterSetting();
            // The tree binds to the view model, while gridRoot binds to the control itself so
            // markup inside it can reach SelectedSettingIDs.
            gridTree.DataContext = _View;
            gridRoot.DataContext = this;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.SaveChecked();
            SelectedSettingIDs = _View.listSelectedID;
            // A dependency property sees no change when the same list instance is set again, so
            // PropertyChanged is also raised here explicitly.
            OnPropertyChanged("SelectedSettingIDs");
            // The flag must be set before IsOpen turns false, because closing fires
            // popSetting_Closed, and that handler would otherwise call Restore and undo the save.
            blnPopupCloseByHand = true;
            popSetting.IsOpen = false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _View.Restore();
            blnPopupCloseByHand = true;
            popSetting.IsOpen = false;
        }

        #region INotify接口成员
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }
        #endregion

        private void btnSelSetting_Click(object sender, RoutedEventArgs e)
        {
            // The same button both opens and closes the popup; a close from here is not flagged,
            // so it discards the edits.
            popSetting.IsOpen = !popSetting.IsOpen;
        }

        private void popSetting_Closed(object sender, EventArgs e)
        {
            //如果用户不是通过“确定”来关闭窗体，那么，将修改后的结果进行清空
            if (!blnPopupCloseByHand)
            {
                _View.Restore();
            }
            // Reset after every close so the next close is judged on its own.
            blnPopupCloseByHand = false;
        }
    }
}
