/*
 * Dialog that edits the text-value config entries of one config type through VMServiceSentence. OK
 * saves and closes with true, and Cancel closes without saving.
 */
using System.Windows;
using System.Windows.Controls;
using Client.CustomerService.Views;
using Model;

namespace Client.CustomerService
{
    public partial class VServiceSentence : Window
    {
        private VMServiceSentence _View;
        public VServiceSentence(EntityTextValueConfig.EnumConfigType enumConfigType)
        {
            InitializeComponent();
            _View = new VMServiceSentence(enumConfigType);
            this.DataContext = _View;
            this.Activate();
        }

        /// <summary>
        /// 按确定保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Save runs before DialogResult is set, so if it throws the window stays open and the
            // caller never sees true.
            _View.Save();
            this.DialogResult = true;
        }

        /// <summary>
        /// 按取消关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // No DialogResult is set, so ShowDialog returns false and nothing is saved.
            this.Close();
        }
    }
}
