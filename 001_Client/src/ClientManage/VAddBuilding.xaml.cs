/*
 * Dialog for adding a building, optionally under a chosen parent. Binding validation errors are
 * counted and keep OK disabled while any remain, and property changes on the new building recheck
 * that count. On OK, a name already in the list is rejected before Insert runs and the dialog
 * closes with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;

namespace Client.ClientManage
{
    /// <summary>
    /// Interaction logic for VAddBuilding.xaml
    /// </summary>
    public partial class VAddBuilding : Window
    {
        private VMAddBuilding _View;
        /// <summary>
        /// Number of validation errors currently raised; Validation_Error increments and decrements
        /// it, and OK is enabled only at zero.
        /// </summary>
        private int _intErrorCount = 0;
        public VAddBuilding()
        {
            InitializeComponent();
            _View = new VMAddBuilding();
            DataContext = _View;
            _View.AddedBuilding.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_View_PropertyChanged);
            this.Activate();
        }

        private void _View_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            btnOK.IsEnabled =(_intErrorCount != 0 )? false : true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Names are compared exactly, so a name differing only in case or spacing passes this
            // check.
            if (this._View.listBuilding.Exists(c => c.strBuildingName == this._View.AddedBuilding.strBuildingName))
            {
                MessageBox.Show("已存在此名称的楼宇，请修改楼宇名称", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (rbAddToSpecify.IsChecked == true)
            {
                // With the specific-parent option, a building must be selected in the combo box.
                if (this._View.SelectedBuilding == null)
                {
                    MessageBox.Show("请选择指定父结点", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Without the specific-parent option, intParentBuildingID is left unchanged here.
                this._View.AddedBuilding.intParentBuildingID = this._View.SelectedBuilding.intBuildingID;
            }
            _View.Insert();
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _intErrorCount++;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                _intErrorCount--;
            }
            btnOK.IsEnabled = (_intErrorCount != 0) ? false : true;
            
        }
    }
}
