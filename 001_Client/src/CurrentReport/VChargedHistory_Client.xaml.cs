/*
 * Code-behind for a charge-history view. It sets the default query window and the house-code
 * autocomplete, then hands the grid to a VMChargedHistory_Client that becomes the DataContext.
 * Most clicks are routed to that view model. Row actions read a charge or client id from the
 * sender's Tag, open a dialog, and re-query with the current date pickers when the dialog reports
 * a change. Batch and audit actions work on rows whose blnChecked column is true in the view
 * model's tblBind table. The audit actions first require every checked row to have an allowed
 * intAuditStatus.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data;
using System.Windows.Controls.Primitives;

using Client.CommonForm;
using Client.CurrentReport.Views;
using Client.ChargeClient;
using Client.PrintTemplateManage;

namespace Client.CurrentReport
{
    /// <summary>
    /// VChargeHistory_Client.xaml 的交互逻辑
    /// </summary>
    public partial class VChargedHistory_Client : UserControl
    {
        /// <summary>
        /// View model holding the query results (tblBind) and doing the refresh, export, printing
        /// and audit calls; it is created in the constructor.
        /// </summary>
        private VMChargedHistory_Client _View;

        public VChargedHistory_Client()
        {
            InitializeComponent();

            dtmStart.Font = new System.Drawing.Font("宋体", 13, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dtmEnd.Font = new System.Drawing.Font("宋体", 13, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

            dtmStart.Value = DateTime.Now.Date;
            // The default range covers the whole current day: midnight minus nothing to the next
            // midnight minus one second, i.e. 00:00:00 to 23:59:59.
            dtmEnd.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            // The provider is built from the same list as ItemsSource, so autocomplete suggestions
            // match the dropdown items.
            txtHouseCode.AutoCompleteManager.DataProvider = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;

            // The grid is passed to the view model before DataContext is set, so bindings resolve
            // against a view model that already knows its grid.
            this._View = new VMChargedHistory_Client(this.gvChargedHistory);
            this.DataContext = this._View;
        }


        #region ==================== Event Handlers ====================

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // Busy state is set before Refresh, using whatever the pickers hold now.
            Utility.UiServices.SetBusyState();
            this._View.Refresh(this.dtmStart.Value, this.dtmEnd.Value);
        }


        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            Button _Button = sender as Button;
            // A button without a Tag carries no charge id and is ignored; a Tag that is not an
            // integer string makes int.Parse throw.
            if (_Button.Tag == null)
            {
                return;
            }

            int IntChargeId = int.Parse( _Button.Tag.ToString());

            VUndoChargeItem ctrlUndo = new VUndoChargeItem(IntChargeId);
            // Only a dialog result of true re-queries; false or null leaves the grid as is. The
            // re-query reuses the pickers' current values, not those of the last query.
            if (ctrlUndo.ShowDialog() == true)
            {
                this._View.Refresh(this.dtmStart.Value, this.dtmEnd.Value);
            }
        }


        private void btnViewDetail(object sender, RoutedEventArgs e)
        {
            Button _Button = sender as Button;
            if (_Button.Tag == null)
            {
                return;
            }

            int IntChargeId = int.Parse(_Button.Tag.ToString());
            VChargedDetail ctrlDetail = new VChargedDetail(IntChargeId);
            ctrlDetail.ShowDialog();

            // ShowDialog blocks until the detail window closes, so blnEdited is read after the
            // user is done; the grid reloads only when the dialog flagged an edit.
            if (ctrlDetail.blnEdited)
            {
                this._View.Refresh(this.dtmStart.Value, this.dtmEnd.Value);
            }


        }


        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink _Link = sender as Hyperlink;
            if (_Link.Tag == null)
            {
                return;
            }
            int _ClientId = int.Parse(_Link.Tag.ToString());

            // An id of -1 means the row has no client to show, so no window opens.
            if (_ClientId == -1)
            {
                return;
            }

            CommonForm.VClientDetail ctrlClient = new CommonForm.VClientDetail(_ClientId);
            // Show is non-modal, so several client windows can be open at once and nothing is
            // refreshed afterwards.
            ctrlClient.Show();
        }


        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            Button _Button = sender as Button;

            // The popup is found relative to the clicked button: the nearest StackPanel in the
            // logical tree, then the first Popup in its visual subtree. First throws if there is
            // none. Each click flips IsOpen, so a second click closes it.
            StackPanel parent = Common.FindLogicalParent<StackPanel>(_Button);
            Popup pp = Common.FindVisualChildren<Popup>(parent).First();
            pp.IsOpen = !pp.IsOpen;
                     
        }


        private void rbYesMerge(object sender, RoutedEventArgs e)
        {
            RadioButton _Button = sender as RadioButton;
            if (_Button.Tag == null)
            {
                return;
            }

            int IntChargeId = int.Parse(_Button.Tag.ToString());
            // This differs from rbNoMerge only in the second PrintCharge argument, true here and
            // false there; the last two arguments are the same.
            PrintHistory.PrintCharge(IntChargeId, true, true, true);
        }


        private void rbNoMerge(object sender, RoutedEventArgs e)
        {
            RadioButton _Button = sender as RadioButton;
            if (_Button.Tag == null)
            {
                return;
            }

            int IntChargeId = int.Parse(_Button.Tag.ToString());
            PrintHistory.PrintCharge(IntChargeId, false, true, true);
        }


        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A count of zero means no row has blnChecked true. A null table or no checked rows
            // shows the prompt and returns before busy state is set.
            if (this._View.tblBind == null || this._View.tblBind.AsEnumerable().Count(c => c.Field<bool>("blnChecked")) == 0)
            {
                MessageBox.Show("请选择要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            Utility.UiServices.SetBusyState();
            this._View.ExportExcel();
        }

        #endregion


        private void btnCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox _CheckBox = sender as CheckBox;
            // Passes the header checkbox's new state on to CheckAll.
            this._View.CheckAll((bool)_CheckBox.IsChecked);
        }

        private void linkPrintBatch_Click(object sender, RoutedEventArgs e)
        {
            if (this._View.tblBind == null || this._View.tblBind.AsEnumerable().Count(c => c.Field<bool>("blnChecked")) == 0)
            {
                MessageBox.Show("请选择要补打的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Unlike export, no busy state is set before batch printing.
            this._View.PrintBatch();
        }

        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            this._View.SelectContinous();
        }

        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            this._View.CacelSelect();
        }

        /// <summary>
        /// 提交审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (this._View.tblBind == null || this._View.tblBind.AsEnumerable().Count(c => c.Field<bool>("blnChecked")) == 0)
            {
                MessageBox.Show("请选择要提交审核的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Counts checked rows whose intAuditStatus is neither 1 nor 4. A null status also
            // counts, since null != 1 is true. Example: checked rows with statuses 1, 4 and 2 give
            // a count of 1, so nothing is submitted.
            int IntInvaliedCount = this._View.tblBind.AsEnumerable().Count(c =>
                {
                    return c.Field<bool>("blnChecked")==true
                        && (c.Field<int?>("intAuditStatus")!=1 && c.Field<int?>("intAuditStatus")!=4);
                });

            if (IntInvaliedCount > 0)
            {
                MessageBox.Show("必须选择全部是未提交审核或审核不通过的记录", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            
            // Reached only when at least one row is checked and every checked row has status 1 or
            // 4.
            this._View.SubmitAudit();
        }

        /// <summary>
        /// 撤销提交审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miCanelSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (this._View.tblBind == null || this._View.tblBind.AsEnumerable().Count(c => c.Field<bool>("blnChecked")) == 0)
            {
                MessageBox.Show("请选择要撤销提交的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Withdrawal accepts statuses 2 and 4 only. One checked row with null or any other
            // value blocks the whole batch rather than being skipped.
            int IntInvaliedCount = this._View.tblBind.AsEnumerable().Count(c =>
            {
                return c.Field<bool>("blnChecked") == true
                    && (c.Field<int?>("intAuditStatus") != 2 && c.Field<int?>("intAuditStatus") != 4);
            });

            if (IntInvaliedCount > 0)
            {
                MessageBox.Show("必须选择全部是已提交审核或审核不通过的记录", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this._View.CancelAudit();
        }

        /// <summary>
        /// 审核通过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAuditPass_Click(object sender, RoutedEventArgs e)
        {
            if (this._View.tblBind == null || this._View.tblBind.AsEnumerable().Count(c => c.Field<bool>("blnChecked")) == 0)
            {
                MessageBox.Show("请选择要审核通过的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Approving uses the same 2-or-4 rule and the same status prompt as withdrawing.
            int IntInvaliedCount = this._View.tblBind.AsEnumerable().Count(c =>
            {
                return c.Field<bool>("blnChecked") == true
                    && (c.Field<int?>("intAuditStatus") != 2 && c.Field<int?>("intAuditStatus") != 4);
            });

            if (IntInvaliedCount > 0)
            {
                MessageBox.Show("必须选择全部是已提交审核或审核不通过的记录", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The option dialog appears only after validation passes. Any result other than true
            // leaves statuses unchanged. AuditPass receives the memo and code text as typed,
            // possibly empty.
            VAuditPassOption ctrl = new VAuditPassOption();
            if (ctrl.ShowDialog() == true)
            {
                this._View.AuditPass(ctrl.tbAuditMemo.Text,ctrl.tbAuditCode.Text);
            }
           
        }

        /// <summary>
        /// 审核不通过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAuditReturn_Click(object sender, RoutedEventArgs e)
        {
            if (this._View.tblBind == null || this._View.tblBind.AsEnumerable().Count(c => c.Field<bool>("blnChecked")) == 0)
            {
                MessageBox.Show("请选择要审核不通过的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            int IntInvaliedCount = this._View.tblBind.AsEnumerable().Count(c =>
            {
                // Rejection accepts 2 or 3, so checked rows in status 1 or 4 block it. Example:
                // checked rows with 2 and 3 pass, but adding a row with 4 blocks all of them.
                return c.Field<bool>("blnChecked") == true
                    && (c.Field<int?>("intAuditStatus") != 2 && c.Field<int?>("intAuditStatus") != 3);
            });

            if (IntInvaliedCount > 0)
            {
                MessageBox.Show("必须选择全部是已提交审核或审核通过的记录", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            VAuditReturnOption ctrl = new VAuditReturnOption();
            if (ctrl.ShowDialog() == true)
            {
                // Only the memo text is passed; unlike AuditPass, there is no code argument.
                this._View.AuditReturn(ctrl.tbAuditMemo.Text);
            }
        }

    }

}
