/*
 * A setting picker built like the pay-way picker. A button opens a popup whose tree is bound to a
 * VMSelectSetting, and OK saves the checked items and publishes listSelectedID through the two-way
 * SelectedSettingIDs property. Cancel calls Restore directly, and the Closed handler calls it for
 * any close that neither button flagged. OK and Cancel must set blnPopupCloseByHand before
 * clearing IsOpen, or the Closed handler would roll back a selection the user had just confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Client.CommonForm.Views;

namespace Client.CommonForm
{
    /// <summary>
    /// VSelectSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectSetting : UserControl, INotifyPropertyChanged
    {
        private VMSelectSetting _View;
        /// <summary>
        /// The default is null, so readers of SelectedSettingIDs get null until OK has been pressed
        /// once or a binding supplies a list.
        /// </summary>
        public static readonly DependencyProperty SelectedSettingIDsProperty = DependencyProperty.Register(
           "SelectedSettingIDs", typeof(List<int>), typeof(VSelectSetting), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public List<int> SelectedSettingIDs
        {
            get { return (List<int>)GetValue(SelectedSettingIDsProperty); }
            set { SetValue(SelectedSettingIDsProperty, value); }
        }

        public VSelectSetting()
        {
            InitializeComponent();
            _View = new VMSelectSetting();
            this.gridTree.DataContext = _View;
            // Two data contexts: the tree sees the view model, and the root grid sees this control
            // and its SelectedSettingIDs property.
            this.gridRoot.DataContext = this;
        }

        private void btnSelBuilding_Click(object sender, RoutedEventArgs e)
        {
            // Toggles rather than opens, so a second click on the button closes the popup; that
            // close goes through popSetting_Closed with the flag unset and restores the tree.
            popSetting.IsOpen = !popSetting.IsOpen;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.SaveChecked();
            this.SelectedSettingIDs = _View.listSelectedID;
            // Notifies PropertyChanged listeners even if the assigned list is the same instance as
            // before, a case in which the dependency property reports no change.
            this.OnPropertyChanged("SelectedSettingIDs");
            blnPopupCloseByHand = true;
            this.popSetting.IsOpen = false;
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
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool blnPopupCloseByHand = false;
        private void popSetting_Closed(object sender, EventArgs e)
        {
            if (!blnPopupCloseByHand)
            {
                _View.Restore();
            }
            // Reset here so every later close starts from the restoring default unless a button
            // sets the flag again.
            blnPopupCloseByHand = false;
        }

        private void btnSelSetting_Click(object sender, RoutedEventArgs e)
        {
            // Toggles popSetting in the same way as btnSelBuilding_Click.
            popSetting.IsOpen = !popSetting.IsOpen;
        }

    }
}
