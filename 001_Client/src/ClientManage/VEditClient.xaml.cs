/*
 * Edits the clients of one house through a VMEditClient built from the house ID. That view model
 * is the DataContext and holds the client list, the edited client and house, and the client's
 * charge setting relations. Charge settings, related clients and the choice of living client
 * change only the view model's collections. OK checks the SMS phone and the house code before
 * calling Save. A counter of binding validation errors keeps OK disabled while any field is
 * invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;
using System.Text.RegularExpressions;

namespace Client.ClientManage
{
    /// <summary>
    /// 编辑客户界面
    /// </summary>
    public partial class VEditClient : Window
    {
        #region 变量声明
        private VMEditClient _View;          // 编辑客户的界面设定

        /// <summary>
        /// Validation_Error raises this on Added events and lowers it on Removed events, so it
        /// reads zero only when every reported error has cleared.
        /// </summary>
        private int _intErrorCount = 0;         //检测校验错误数
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public VEditClient(int intHouseID)
        {
            InitializeComponent();

            _View = new VMEditClient(intHouseID);

            this.DataContext = _View;
            cbRelation.ItemsSource = _View.listFamilyRelation;

            //没有专门的面积修改权限
            if (!Gloabal.HaveAuth(90)) { tbFloorArea.IsEnabled = false; }

            this.Activate();
        }

        #region 事件
        /// <summary>
        /// 保存并关闭界面
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            //如果短信号不为空，检查是否为11位数字的手机号
            if (!string.IsNullOrEmpty(_View.EditedClient.strSMPhone))
            {
                // Only exactly eleven digits pass: 12345678901 matches, while 1234567890 and
                // 123-4567-8901 fail. An empty number skips this check.
                Regex reg = new Regex("^\\d{11}$");//匹配11位数字
                if (!reg.IsMatch(_View.EditedClient.strSMPhone))
                {
                    string strErrMSg = "短信号码：" + _View.EditedClient.strSMPhone + " 不是11位数字的手机号";
                    MessageBox.Show(strErrMSg, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            //检查客户编号是否已存在
            if (Gloabal.ApartmentServer.House_IsExistHousecode(_View.EditedHouse.strHouseCode, Gloabal.intApartmentInfoID, _View.EditedHouse.intHouseID))
            {
                MessageBox.Show("此客户编号已存在", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                _View.Save();
                // Setting DialogResult closes the dialog and returns true to the caller, after
                // Save has run.
                this.DialogResult = true;
            }
            
        }

        /// <summary>
        /// 取消编辑并关闭界面
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 校验错误处理
        /// </summary>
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

            // Any error still outstanding keeps OK disabled; for example, two errors added and one
            // removed leave the count at 1.
            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
        }

        /// <summary>
        /// 退出House表中用户自定义字段编辑时的处理
        /// </summary>
        private void DataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
        }

        /// <summary>
        /// 增加客户的费用设定
        /// </summary>
        private void linkAddSetting_Click(object sender, RoutedEventArgs e)
        {
            var vAddSettingForEntity = new VAddSettingForClient();
            var blnIsOk = vAddSettingForEntity.ShowDialog();
            if (blnIsOk == true)
            {
                // ShowDialog returns a nullable bool, so a closed or cancelled dialog adds
                // nothing.
                _View.listClientChargeSettingRelation.Add(vAddSettingForEntity._View.AddedClientChargeSettingRelation);
            }
        }

        /// <summary>
        /// 删除客户的费用设定
        /// </summary>
        private void btnDeleteSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            var deleteButton = (Button)sender;

            var intClientChargeSettingRelationID = int.Parse(deleteButton.Tag.ToString());

            // The button Tag holds the relation ID, and Single throws if no entry, or more than
            // one, has it.
            _View.listClientChargeSettingRelation.Remove(_View.listClientChargeSettingRelation.Single(c => c.EntityClientChargeSettingRelation.intClientChargeSettingRelationID == intClientChargeSettingRelationID));
        }

        /// <summary>
        /// 编辑客户费用
        /// </summary>
        private void btnEditSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            var editButton = (Button)sender;
            var intClientChargeSettingRelationID = int.Parse(editButton.Tag.ToString());

            var entityClientChargeSettingRelation = _View.listClientChargeSettingRelation.Single(c => c.EntityClientChargeSettingRelation.intClientChargeSettingRelationID == intClientChargeSettingRelationID);

            // The dialog works on a clone, so cancelling leaves the listed entry unchanged.
            var vEditSettingForClient = new VEditSettingForClient(entityClientChargeSettingRelation.Clone());
            var blnIsOk = vEditSettingForClient.ShowDialog();
            if (blnIsOk == true)
            {
                var editedEntityClientChargeSettingRelation = vEditSettingForClient._View.EditedClientChargeSettingRelation;
                // The original relation ID is copied onto the edited entry so that later Tag
                // lookups on it still match.
                editedEntityClientChargeSettingRelation.EntityClientChargeSettingRelation.intClientChargeSettingRelationID = intClientChargeSettingRelationID;
                var intIndex = _View.listClientChargeSettingRelation.IndexOf(entityClientChargeSettingRelation);
                _View.listClientChargeSettingRelation.Remove(entityClientChargeSettingRelation);
                // Removing and reinserting at the saved index keeps the entry's place: an entry at
                // index 2 is replaced at index 2.
                _View.listClientChargeSettingRelation.Insert(intIndex,editedEntityClientChargeSettingRelation);
            }
        }
        /// <summary>
        /// 查看客户总体列表
        /// </summary>
        private void btnSelClient_Click(object sender, RoutedEventArgs e)
        {
            popupClientList.IsOpen = !popupClientList.IsOpen;
        }

        /// <summary>
        /// 添加新客户
        /// </summary>
        private void btnNewClient_Click(object sender, RoutedEventArgs e)
        {
            _View.NewClient();
        }

        /// <summary>
        /// 查看客户信息
        /// </summary>
        private void btnViewClient_Click(object sender, RoutedEventArgs e)
        {
            var btnDelete = sender as Button;
            var intClientID = int.Parse(btnDelete.Tag.ToString());
            _View.SelectEditedClient(intClientID);
            // Toggles the popup again, closing it once a client has been picked.
            btnSelClient_Click(null, null);
        }

        /// <summary>
        /// 设置指定客户为当前在住客户
        /// </summary>
        private void btnSetCurrentLiving_Click(object sender, RoutedEventArgs e)
        {
            var btnDelete = sender as Button;
            var intClientID = int.Parse(btnDelete.Tag.ToString());
            _View.SetCurrentLiving(intClientID);
        }

        /// <summary>
        /// 删除客户事件
        /// </summary>
        private void bntDeleteClient_Click(object sender, RoutedEventArgs e)
        {
            var btnDelete = sender as Button;
            var intClientID = int.Parse(btnDelete.Tag.ToString());
            // Single throws unless exactly one listed client is marked living. That client cannot
            // be deleted, and any other client needs a confirmation first.
            if (intClientID == _View.listClient.Single(c => c.blnIsLiving).intClientID)
            {
                MessageBox.Show("当前正在居住的客户不能删除", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (MessageBox.Show("确认要删除此客户吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Warning) !=
                MessageBoxResult.OK)
            {
                return;
            }
            else
            {
                _View.DeleteClient(intClientID);
            }
        }

        /// <summary>
        /// 添加或修改相关客户事件
        /// </summary>
        private void linkRelatedClientSetting_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the edited client's ID and the current related-client list.
            var vSelectRelatedClient = new VSelectRelatedClient(_View.EditedClient.intClientID, _View.listClientRelated);
            var blnIsOk = vSelectRelatedClient.ShowDialog();
            if (blnIsOk == true)
            {
                // The string chosen in the dialog is handed over only when the dialog returns
                // true.
                _View.SetRelatedClient(vSelectRelatedClient.strSelectedRelatedClient);
            }
        }
        #endregion
    }
}
