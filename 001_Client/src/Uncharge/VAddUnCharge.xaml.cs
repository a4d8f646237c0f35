/*
 * Dialog that adds one uncharged fee entry for a client found by house code, bound to a
 * VMAddUnCharge view model. The house-code box gets autocomplete from the shared
 * Gloabal.listHouseCode list. The OK button stays disabled while validation errors are pending. On
 * OK the inputs are checked in a fixed order, then the view model saves with the client ID that
 * was looked up, and the dialog ends with a true result.
 */
using System.Linq;
using Model;
using Client.Utility;
using System.Windows;
using System.Windows.Controls;

namespace Client.UnCharge
{
    public partial class VAddUnCharge : Window
    {
        Views.VMAddUnCharge _View;

        public VAddUnCharge()
        {
            //通过调用自动生成的 InitializeComponent 方法 
            //从 XAML 加载并执行应用程序。
            InitializeComponent();

            //房号
            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            txtHouseCode.AutoCompleteManager.DataProvider = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;

            _View = new Views.VMAddUnCharge();
            this.DataContext = _View;
            this.Activate();
        }

        #region OK Clcik
        /// <summary>
        /// Running count of active binding validation errors. Added raises it and Removed lowers
        /// it, so OK is enabled only once every error raised has also been cleared.
        /// </summary>
        private int _intErrorCount = 0;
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

            btnOK.IsEnabled = _intErrorCount == 0;
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(_View.strHouseCode))
            {
                MessageBox.Show("请输入客户编号", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The server lookup runs before the fee item and date checks, so an unknown house code
            // is reported before any of those.
            var listClient = Gloabal.ApartmentServer.Client_GetByHouseCode(_View.strHouseCode, Gloabal.intApartmentInfoID, true);
            if (listClient.Count == 0)
            {
                MessageBox.Show("未找到此客户编号", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (_View.SelectedChargeSetting == null)
            {
                MessageBox.Show("请选择收费项目", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (_View.AddUnCharge.dtmStartDate.HasValue == false)
            {
                MessageBox.Show("请选择开始时间", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (_View.AddUnCharge.dtmEndDate.HasValue == false)
            {
                MessageBox.Show("请选择结束时间", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Single throws InvalidOperationException if the lookup returns more than one client;
            // the case of no client was rejected above.
            EntityClient objClient = listClient.Single();
            _View.Save(objClient.intClientID);
            // Setting DialogResult closes a window shown with ShowDialog and returns true to the
            // caller.
            this.DialogResult = true;
        }
        #endregion

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
 
    }
}
