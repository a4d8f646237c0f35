/*
 * A dialog for adding the same charge relations to several clients at once. Each add link opens
 * VAddSettingForClient and appends its relation to the view model's list only when that dialog
 * returns true. A row's delete button removes the relation it is bound to. OK needs at least one
 * relation and a confirmation before _View.Save sends the list to the server.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;
using Model;

namespace Client.ClientManage
{
    /// <summary>
    /// 批量加入收费设置: the relations chosen here are added to every client given; ShowDialog returns true
    /// once they are saved.
    /// </summary>
    public partial class VAddSettingForManyClient : Window
    {
        public VMAddSettingForManyClient _View;

        public VAddSettingForManyClient(string strTips, List<int> listClientID)
        {
            InitializeComponent();
            // The view model keeps the client IDs and the tips text; this window only edits its
            // relation list and starts the save.
            _View = new VMAddSettingForManyClient(strTips, listClientID);
            this.DataContext = _View;
            this.Activate();
        }

        private void linkAddSetting_Click(object sender, RoutedEventArgs e)
        {
            VAddSettingForClient v = new VAddSettingForClient();
            if (v.ShowDialog() == true)
            {
                // The relation is read from the child dialog's view model after it closes, so it
                // is added only when that dialog was confirmed.
                _View.listClientChargeSettingRelation.Add(v._View.AddedClientChargeSettingRelation);
            }
        }

        private void btnDeleteSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            // Each row's button has the row's relation as its DataContext, so the button needs no
            // index to find it.
            EntityClientChargeSettingRelationExt objRelation = ((Button)sender).DataContext as EntityClientChargeSettingRelationExt;
            _View.listClientChargeSettingRelation.Remove(objRelation);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listClientChargeSettingRelation.Count == 0)
            {
                MessageBox.Show("请添加收费标准", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Any answer but OK leaves the dialog open with the list unchanged, so nothing is
            // sent.
            if (MessageBox.Show("确实要为这些客户加入收费设置吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            // Save comes before DialogResult, so the window closes only after the server call
            // returns; if the call throws, the dialog stays open.
            _View.Save();
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
