using System.Windows;
using System.Windows.Controls;
using Model;
using Client.PrintTemplateManage.Views;

namespace Client.PrintTemplateManage
{
    /// <summary>
    /// 设置纸张大小：edits the copy of a template it is given; the caller reads _View.objEntityPrintTemplate
    /// back after OK.
    /// </summary>
    public partial class VSetPaperSize : Window
    {
        public VMSetPaperSize _View;
        private int _intErrorCount = 0;

        public VSetPaperSize(EntityPrintTemplate objEntityPrintTemplate)
        {
            InitializeComponent();
            _View = new VMSetPaperSize(objEntityPrintTemplate);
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
            // Pages per sheet below 1 would print nothing (PrintXml stacks that many pages on a sheet).
            if (_View.objEntityPrintTemplate.intMergepageCount < 1)
            {
                MessageBox.Show("每张打印页数至少为1", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
