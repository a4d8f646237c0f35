/*
 * Dialog that lists a client's related clients through VMSelectRelatedClient. On OK it packs the
 * IDs of the checked rows, plus the current client, into strSelectedRelatedClient, which the
 * caller reads after the dialog returns true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using Model;
using System.Windows.Controls.Primitives;
using Client.ClientManage.Views;

namespace Client.ClientManage
{
    /// <summary>
    /// VSelectRelatedClient.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectRelatedClient : Window
    {
        private VMSelectRelatedClient _View;
        public string strSelectedRelatedClient;

        public VSelectRelatedClient(int intClient, List<ViewClientRelated> listClientRelated)
        {
            this.InitializeComponent();

            _View = new VMSelectRelatedClient(intClient, listClientRelated);
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {

            // Only checked rows that have an ID are used, and each ID is wrapped as "@id@", so IDs
            // 3 and 8 followed by current client 5 give "@3@@8@@5@".
            foreach (int c in _View.listClient.Where(c => c.blnSelected && c.intClientID.HasValue).Select(c => c.intClientID.Value))
            {
                strSelectedRelatedClient += "@" + c + "@";
            }
            //当前客户也加入到关系里面
            strSelectedRelatedClient += "@" + _View.intClientID + "@";

            // Setting DialogResult closes a window opened with ShowDialog; Cancel only closes it,
            // so ShowDialog returns false and the string is not built.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }
    }
}
