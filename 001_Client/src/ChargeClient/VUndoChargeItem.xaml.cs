/*
 * Lets the user undo chosen detail lines of one charge batch. Once at least one line is checked,
 * an options dialog supplies whether to merge, whether to print and a return reason. An optional
 * preview can cancel the undo; otherwise UndoCharge runs, and its result decides between printing
 * and closing with a true DialogResult or reporting a shortfall.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ChargeClient.Views;

namespace Client.ChargeClient
{
    /// <summary>
    /// Interaction logic for VUndoChargeItem.xaml
    /// </summary>
    public partial class VUndoChargeItem : Window
    {
        private VMUndoChargeItem _View;
        public VUndoChargeItem(int intChargeBatchID)
        {
            InitializeComponent();
            _View = new VMUndoChargeItem(intChargeBatchID);
            DataContext = _View;
            this.Activate();
        }

        private void chkCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chkCheckAll = sender as CheckBox;
            // IsChecked is nullable, so this cast needs the box to be checked or unchecked, not
            // indeterminate.
            _View.CheckAll((bool)chkCheckAll.IsChecked);
        }

        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            if (_View.objViewChargeBatchAndDetail.listChargeBatchDetailInfo.Count(c => c.blnChecked) == 0)
            {
                MessageBox.Show("请选择要撤销的项", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return ;
            }
            VUndoOption objVUndoOption = new VUndoOption();
            if (objVUndoOption.ShowDialog() != true)
            {
                return;
            }
            bool blnNeedMerge = (bool)objVUndoOption.rbYesMerget.IsChecked;
            // A single timestamp is taken so the preview and the undo record carry the same
            // operation time.
            DateTime dtOperate = DateTime.Now;
            if (objVUndoOption.rbYesPrint.IsChecked == true)
            {
                if (_View.Preview(blnNeedMerge, dtOperate) != System.Windows.Forms.DialogResult.OK)
                {
                    return ;
                }
            }
            // A positive result is passed to PrintCharge as the record to print; -1 is the case
            // reported as an insufficient account balance; any other value leaves the window open
            // with no message.
            int intRst=_View.UndoCharge(dtOperate, objVUndoOption.tbReturnReason.Text);
            if (intRst > 0)
            {
                if (objVUndoOption.rbYesPrint.IsChecked == true)
                {
                    PrintTemplateManage.PrintHistory.PrintCharge(intRst,blnNeedMerge, false, false);
                }
                DialogResult = true;
            }
            else if (intRst == -1)
            {
                MessageBox.Show("撤销时需要从客户帐户里取出帐户金额,但帐户金额不足，无法撤销", "确认", MessageBoxButton.OK);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
