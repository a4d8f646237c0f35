/*
 * Code-behind for a client account list: it builds a view model around the gvAccount grid and
 * makes it the data context. It exports the bound table only when that table has rows. When a
 * hyperlink is clicked, it opens a modal detail window for the client whose ID sits in the link's
 * Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Client.CurrentReport.Views;
using Model;
using Client.Utility;
using Client.CommonForm;

namespace Client.CurrentReport
{
    /// <summary>
    /// VClientAccountList.xaml 的交互逻辑
    /// </summary>
    public partial class VClientAccountList : UserControl
    {
        Views.VMClientAccountList _View;
        public VClientAccountList()
        {
            InitializeComponent();
            //加载数据
            _View = new VMClientAccountList(gvAccount);
            this.DataContext = _View;
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // An empty bound table only raises a warning box, so export runs just when at least
            // one row exists.
            if (_View.tblBind.Rows.Count == 0)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                _View.ExportExcel();
            }
        }

        private void linkClientAccount_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // A row without a client ID (the totals row binds DBNull) opens no detail window.
            if (link.Tag == null || link.Tag == System.DBNull.Value)
                return;
            // Tag must hold an integer's text here, because int.Parse throws on anything else.
            int intClientID = int.Parse(link.Tag.ToString());

            VClientAccountDetail v = new VClientAccountDetail(intClientID);
            v.ShowDialog();
        }
    }
}
