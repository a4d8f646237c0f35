/*
 * Dialog for editing one building: the constructor builds a VMEditBuilding for the given ID and
 * binds the window to it. The OK handler sets the parent from the radio choice, checks it, saves
 * through _View.Update and closes with a true dialog result. The OK button is enabled only while
 * the count of binding validation errors is zero. Validation_Error keeps that count, and
 * _View_PropertyChanged re-applies it after each property change of the edited building.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Client.ClientManage.Views;
using Model;

namespace Client.ClientManage
{
    /// <summary>
    /// VEditBuilding.xaml 的交互逻辑
    /// </summary>
    public partial class VEditBuilding : Window
    {
        public VMEditBuilding _View ;

        public VEditBuilding(int intBuildingID)
        {
            InitializeComponent();

            _View = new VMEditBuilding(intBuildingID);
            DataContext = _View;
            _View.EditedBuilding.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_View_PropertyChanged);
            this.Activate();
        }

        private void _View_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            btnOK.IsEnabled = (_intErrorCount == 0) ? true : false;
        }

        /// <summary>
        /// 增加错误计数 > 0;表示验证失败.
        /// </summary>
        int _intErrorCount = 0;

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (rbAddToSpecify.IsChecked == true)
            {
                if (_View.SelectedBuilding == null)
                {
                    MessageBox.Show("请选择指定父结点", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The building itself and its sub-buildings are refused as parent: either would make a
                // cycle, and the buildings in it would drop out of the building trees.
                int? intAncestorID = _View.SelectedBuilding.intBuildingID;
                // Walks up from the selected building through intParentBuildingID, stopping at
                // null (a top building was reached, or an ID is absent from listBuilding) or at
                // the edited building. Example: editing 5 and picking 8, whose parent is 5, visits
                // 8 then 5, so the loop ends non-null and the choice is refused.
                while (intAncestorID != null && intAncestorID != _View.EditedBuilding.intBuildingID)
                {
                    EntityBuilding objAncestor = _View.listBuilding.FirstOrDefault(c => c.intBuildingID == intAncestorID);
                    intAncestorID = objAncestor == null ? null : objAncestor.intParentBuildingID;
                }
                if (intAncestorID != null)
                {
                    MessageBox.Show("不能选择自己或下级楼宇做为父结点", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                _View.EditedBuilding.intParentBuildingID = _View.SelectedBuilding.intBuildingID;
            }
            else
            {
                // Without a specified parent the building becomes a top-level node.
                _View.EditedBuilding.intParentBuildingID = null;
            }


            _View.Update();

            // Setting DialogResult closes the window and makes ShowDialog return true.
            DialogResult = true;
        }

        //取消
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                // Each Added event counts one more failing binding, and each Removed event takes
                // one away.
                _intErrorCount++;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                _intErrorCount--;
            }

            btnOK.IsEnabled = (_intErrorCount == 0) ? true : false;
        }
    }
}
