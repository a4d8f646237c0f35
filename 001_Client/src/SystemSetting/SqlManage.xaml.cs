/*
 * Runs raw SQL typed into a text box through Gloabal.ApartmentServer: one button shows a query's
 * first result table in a grid, the other executes a statement after an OK/Cancel prompt and
 * reports the affected-row count.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.SystemSetting
{
    /// <summary>
    /// SqlManage.xaml 的交互逻辑
    /// </summary>
    public partial class SqlManage : UserControl
    {
        public SqlManage()
        {
            InitializeComponent();
        }

        private void btnGetTable_Click(object sender, RoutedEventArgs e)
        {
            // A highlighted selection takes priority, so only that part runs; with nothing
            // selected the whole box is used.
            string sql = txtSql.SelectedText ;
            if (sql == string.Empty) 
                sql = txtSql.Text; 
            if (sql == string.Empty)
            {
                MessageBox.Show("请输入Sql");
                return;
            }
            // Only the first table of the returned DataSet is shown.
            dgrdResult.ItemsSource = Gloabal.ApartmentServer.SystemSetting_GetTableBySql(sql).Tables[0].DefaultView;
        }

        private void btnExeSql_Click(object sender, RoutedEventArgs e)
        {
            string sql = txtSql.SelectedText;
            if (sql == string.Empty)
                sql = txtSql.Text; 
            if (sql == string.Empty)
            {
                MessageBox.Show("请输入Sql");
                return;
            }
            if (MessageBox.Show("确实要执行SQL吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                int i = Gloabal.ApartmentServer.SystemSetting_ExeSql(sql);
                MessageBox.Show("共影响" + i + "条记录");
            }
        }
    }
}
