/*
 * Edits a customer-service record loaded by its ID into a view model bound as DataContext. Binding
 * validation errors are counted so that OK is enabled only while no field is invalid. OK checks
 * the required fields for the current mode: a chosen client, or a public-area location and
 * reporter. It then either previews, saves and logs a print, or saves without printing, and
 * returns true to the caller. Selecting a client through the picker switches the record into
 * client mode.
 */
namespace Client.CustomerService
{
    using System.Windows;
    using System.Windows.Controls;
    using Client.CommonForm;

    /// <summary>
    /// 客服处理
    /// </summary>
    public partial class VServiceEdit : Window
    {
        /// <summary>
        /// View
        /// </summary>
        private Client.CustomerService.Views.VMServiceEdit _View;

        // 验证错误的数量（客户端验证）
        private int _intErrorCount = 0;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="intCustomerSerivceID"></param>
        public VServiceEdit(int intCustomerSerivceID)
        {
            this.InitializeComponent();
            this._View = new Views.VMServiceEdit(intCustomerSerivceID);
            this.DataContext = this._View;
            this.Activate();
        }

        /// <summary>
        /// 客户端验证出错
        /// </summary>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                // Added and Removed events come in pairs for each binding error, so the counter
                // equals the number of errors currently shown.
                this._intErrorCount++;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                this._intErrorCount--;
            }

            // Example: two invalid fields give 2, fixing one gives 1 and OK stays disabled, and
            // fixing both gives 0 and enables it.
            this.btnOK.IsEnabled = _intErrorCount == 0;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // 验证必输项
            if (this._View.blnIsClient == true)
            {
                // In client mode only a selected client is required; the public-area fields are
                // checked only when not in client mode.
                if (this._View.objViewClient == null)
                {
                    MessageBox.Show("请选择来访人", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this._View.EditedEntityCustomerService.strPublicAreaName))
                {
                    MessageBox.Show("请输入公区位置", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                if (string.IsNullOrEmpty(this._View.EditedEntityCustomerService.strPublicAreaReporter))
                {
                    MessageBox.Show("请输入报修人", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            // 打印
            if (this.chkPrint.IsChecked == true)
            {
                // 打印预览
                if (this._View.Preview() == System.Windows.Forms.DialogResult.OK)
                {
                    this._View.Save(true);

                    // 记录打印记录
                    Client.PrintTemplateManage.PrintHistory.PrintCustomerSerivce(this._View.EditedEntityCustomerService.intCustomerServiceID, false);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Without printing, the record is saved with false and no print history is
                // written.
                this._View.Save(false);
            }

            // When the window is shown with ShowDialog, setting DialogResult closes it and hands
            // true back to the caller.
            this.DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so the caller
            // sees the edit as cancelled.
            this.Close();
        }

        /// <summary>
        /// 选择客户端
        /// </summary>
        private void btnSelectClient_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            VSelectOneClient form = new VSelectOneClient();

            // Only a confirmed pick sets the client and client mode; cancelling the picker leaves
            // both unchanged.
            if (form.ShowDialog() == true)
            {
                this._View.objViewClient = form.SelectedClient;
                this._View.blnIsClient = true;
            }
        }
    }
}
