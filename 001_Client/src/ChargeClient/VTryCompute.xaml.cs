/*
 * Dialog that binds a VMTryCompute built for the given client and lets the user choose which house
 * area feeds the computed quantity. A button toggles a popup of choices, and each area handler
 * closes that popup before copying the house's floor, inside or shared area into decCount. A null
 * area is copied as 0. Validation errors raised by bound fields are counted, and OK stays disabled
 * until none remain.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Client.ChargeClient.Views;

namespace Client.ChargeClient
{
    /// <summary>
    /// Interaction logic for VTryCompute.xaml
    /// </summary>
    public partial class VTryCompute : Window
    {
        public VMTryCompute _View;

        /// <summary>
        /// Net count of active validation errors, raised on Added and lowered on Removed; OK is
        /// enabled only while it is zero.
        /// </summary>
        private int _intErrorCount = 0;
        public VTryCompute(int intClientID)
        {
            InitializeComponent();
            _View = new VMTryCompute(intClientID);
            this.DataContext = _View;
            Activate();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
                _intErrorCount++;
            else if (e.Action == ValidationErrorEventAction.Removed)
                _intErrorCount--;
            btnOK.IsEnabled = _intErrorCount != 0 ? false : true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSelFormula_Click(object sender, RoutedEventArgs e)
        {
            calendarFormula.IsOpen = !calendarFormula.IsOpen;
        }

        private void rbByFloorArea(object sender, RoutedEventArgs e)
        {
            calendarFormula.IsOpen = false;
            _View.decCount = _View.EntityHouse.decFloorArea ?? 0;
        }

        private void rbByInsideArea(object sender, RoutedEventArgs e)
        {
            calendarFormula.IsOpen = false;
            _View.decCount = _View.EntityHouse.decInsideArea ?? 0;
        }

        private void rbByShareArea(object sender, RoutedEventArgs e)
        {
            calendarFormula.IsOpen = false;
            _View.decCount = _View.EntityHouse.decSharedArea ?? 0;
        }
    }
}
