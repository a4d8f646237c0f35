/*
 * A user control that lets the user tick period settings in a popup and exposes the chosen IDs
 * through the two-way bindable SelectedSettingIDs property. OK commits the view model's checks and
 * copies its ID list out. Cancel, or closing the popup any other way, restores the view model's
 * earlier state.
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
    /// VSelectPeriodSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectPeriodSetting : UserControl, INotifyPropertyChanged
    {
        private VMSelectPeriodSetting _View;
        public VSelectPeriodSetting()
        {
            InitializeComponent();
            this._View = new VMSelectPeriodSetting();
            gridTree.DataContext = _View;
            // The popup's tree binds to the view model, while the outer grid binds to this control
            // so its XAML can reach SelectedSettingIDs.
            gridRoot.DataContext = this;
        }

        public List<int> SelectedSettingIDs
        {
            get { return (List<int>)GetValue(SelectedSettingIDsProperty); }
            set { SetValue(SelectedSettingIDsProperty, value); }
        }

        public static readonly DependencyProperty SelectedSettingIDsProperty =
            DependencyProperty.Register("SelectedSettingIDs", typeof(List<int>), typeof(VSelectPeriodSetting), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// OK and Cancel set this before closing the popup so popSetting_Closed does not restore a
        /// second time; the Closed handler resets it after every close.
        /// </summary>
        private bool blnPopupCloseByHand = false;
        private void btnSelBuilding_Click(object sender, RoutedEventArgs e)
        {
            popSetting.IsOpen = !popSetting.IsOpen;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // SaveChecked must run first so that listSelectedID reflects the current ticks before
            // it is copied out.
            _View.SaveChecked();
            SelectedSettingIDs = _View.listSelectedID;
            // The control also raises INotifyPropertyChanged, so listeners using that interface
            // are notified as well as dependency-property bindings.
            this.OnPropertyChanged("SelectedSettingIDs");
            blnPopupCloseByHand = true;
            popSetting.IsOpen = false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _View.Restore();
            blnPopupCloseByHand = true;
            popSetting.IsOpen = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void popSetting_Closed(object sender, EventArgs e)
        {
            // A close that came from neither button discards any uncommitted checks.
            if (!blnPopupCloseByHand)
            {
                _View.Restore();
            }
            blnPopupCloseByHand = false;
        }

        private void btnSelSetting_Click(object sender, RoutedEventArgs e)
        {
            popSetting.IsOpen = !popSetting.IsOpen;
        }
    }
}
