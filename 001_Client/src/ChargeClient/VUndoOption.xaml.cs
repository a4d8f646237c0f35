/*
 * Modal dialog that asks for two radio-button choices, a print option and a merge option. OK
 * closes the dialog with DialogResult true only when one button of each pair is ticked; otherwise
 * it warns and stays open. Cancel closes it without a result, so ShowDialog returns false.
 */
using System.Windows;
using System.Windows.Controls;
using Client.CommonForm;

namespace Client.ChargeClient
{
    public partial class VUndoOption : Window
    {
        #region main
        public VUndoOption()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Event Handle
        //确定
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so a null value is not equal to false and does not
            // trigger this warning; it fires only when both buttons are explicitly false.
            if (rbNotPrint.IsChecked == false && rbYesPrint.IsChecked == false)
            {
                MessageBox.Show("请选择是否打印", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (rbNoMerge.IsChecked == false && rbYesMerget.IsChecked == false)
            {
                MessageBox.Show("请选择是否合并收费项目", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this.DialogResult = true;
        }

        //取消
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
