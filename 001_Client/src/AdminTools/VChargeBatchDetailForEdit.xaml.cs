using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.AdminTools.Views;

namespace Client.AdminTools
{
    /// <summary>
    /// 修改收费记录：edits one charge batch's header and deletes its lines (raw SQL through the view model).
    /// </summary>
    public partial class VChargeBatchDetailForEdit : Window
    {
        private VMChargeBatchDetailForEdit _View;
        private int _intChargeBatchID;
        private int _intErrorCount = 0;
        private bool _blnChanged = false;

        public VChargeBatchDetailForEdit(int intChargeBatchID)
        {
            InitializeComponent();
            _intChargeBatchID = intChargeBatchID;
            _View = new VMChargeBatchDetailForEdit(intChargeBatchID);
            this.DataContext = _View;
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
            btnOK.IsEnabled = _intErrorCount == 0;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确定要修改吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            _View.EditChargeBatch();
            MessageBox.Show("修改成功");
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // A deleted line has changed the batch, so the list is told to reload.
            if (_blnChanged)
            {
                this.DialogResult = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Deletes the line, then reloads the batch so the lines and the total show what is stored.
        /// </summary>
        private void linkDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确定要删除吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            Hyperlink link = sender as Hyperlink;
            _View.DeleteChargeBatchDetail(int.Parse(link.Tag.ToString()));
            _blnChanged = true;
            _View = new VMChargeBatchDetailForEdit(_intChargeBatchID);
            this.DataContext = _View;
        }
    }
}
