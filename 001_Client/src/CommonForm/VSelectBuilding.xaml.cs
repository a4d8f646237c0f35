/*
 * Lets the user pick buildings in a popup and exposes the chosen IDs through a bindable dependency
 * property. The tree area binds to a VMSelectBuilding instance, and the root grid binds to the
 * control itself. OK saves the view model's checked state and publishes its ID list. Cancel, or
 * any other close, restores the view model's state.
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
    /// VSelectBuilding.xaml的交互逻辑
    /// </summary>
    public partial class VSelectBuilding : UserControl,INotifyPropertyChanged
    {
        private VMSelectBuilding _View = null;

        /// <summary>
        /// OK and Cancel set this just before closing, so popBuilding_Closed can tell their closes
        /// from others, such as toggling with btnSelBuilding. The flag is reset after each close.
        /// </summary>
        bool blnPopupCloseByHand = false;

        /// <summary>
        /// Binds two-way by default, so a binding on this property gets the committed list without
        /// setting Mode.
        /// </summary>
        public static readonly DependencyProperty SelectedBuildingIDsProperty =
      DependencyProperty.Register("SelectedBuildingIDs",
      typeof(List<int>),
      typeof(VSelectBuilding), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public List<int> SelectedBuildingIDs
        {
            get { return (List<int>)GetValue(SelectedBuildingIDsProperty); }
            set
            {
                SetValue(SelectedBuildingIDsProperty, value);
            }
        }

        public VSelectBuilding()
        {
            InitializeComponent();

            _View = new VMSelectBuilding();

            gridTree.DataContext = _View;
            gridRoot.DataContext = this;
        }

        private void btnSelBuilding_Click(object sender, RoutedEventArgs e)
        {

            popBuilding.IsOpen = !popBuilding.IsOpen;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // SaveChecked runs first so that listSelectedID holds the current checks before it is
            // assigned.
            _View.SaveChecked();
            SelectedBuildingIDs = _View.listSelectedID;
            OnPropertyChanged("SelectedBuildingIDs");
            blnPopupCloseByHand = true;
            popBuilding.IsOpen = false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _View.Restore();
            blnPopupCloseByHand = true;
            popBuilding.IsOpen = false;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        private void popBuilding_Closed(object sender, EventArgs e)
        {
            // Cancel has already restored, so only closes from elsewhere restore here.
            if (!blnPopupCloseByHand)
            {
                _View.Restore();
            }
            blnPopupCloseByHand = false;
        }

      
    }
}
