/*
 * A pay-way picker whose button toggles a popup holding a tree bound to a VMSelectPayway. OK
 * copies the view model's checked IDs into the two-way SelectedPayWayIDs property. Cancel, or any
 * other way of closing the popup, rolls the tree back through Restore. The blnPopupCloseByHand
 * flag is shared between the button handlers and the Closed handler so that only closes not made
 * through OK or Cancel trigger that rollback.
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
    /// VSelectPayway.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectPayway : UserControl, INotifyPropertyChanged
    {
        private VMSelectPayway _View;

        /// <summary>
        /// Registered under the name SelectedPayWayIDs with a null default and two-way binding by
        /// default, so a binding on it pushes the confirmed selection back to its source.
        /// </summary>
        public static readonly DependencyProperty SelectedPayWaysProperty = DependencyProperty.Register(
            "SelectedPayWayIDs", typeof(List<int>), typeof(VSelectPayway), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public List<int> SelectedPayWayIDs
        {
            get { return (List<int>)GetValue(SelectedPayWaysProperty); }
            set { SetValue(SelectedPayWaysProperty, value); }  
        }

        public VSelectPayway()
        {
            InitializeComponent();
            _View = new VMSelectPayway();
            // The tree binds to the view model, while the root grid binds to the control itself so
            // its XAML can reach SelectedPayWayIDs.
            this.gridTree.DataContext = _View;
            this.gridRoot.DataContext = this;
        }

 

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _View.Restore();
            blnPopupCloseByHand = true;
            popPayWay.IsOpen = false;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.SaveChecked();
            // SaveChecked runs first so listSelectedPayID matches the current check marks before
            // it is copied out.
            this.SelectedPayWayIDs = _View.listSelectedPayID;
            // Raised explicitly so PropertyChanged listeners hear of the update even when SetValue
            // sees no change, as when the same list instance is assigned again.
            this.OnPropertyChanged("SelectedPayWayIDs");
            blnPopupCloseByHand = true;
            popPayWay.IsOpen = false;
        }

        private void btnSelPayWay_Click(object sender, RoutedEventArgs e)
        {
            popPayWay.IsOpen = !popPayWay.IsOpen;
        }

        private bool blnPopupCloseByHand = false;
        private void popPayWay_Closed(object sender, EventArgs e)
        {
            // Reached with the flag false only when the popup closed without OK or Cancel, so
            // unconfirmed check changes are discarded; the flag is then cleared for the next
            // opening.
            if (!blnPopupCloseByHand)
            {
                _View.Restore();
            }
            blnPopupCloseByHand = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;


        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
