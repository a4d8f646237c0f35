/*
 * Code-behind for a WPF charge screen. Each button or menu handler opens a modal dialog and, only
 * when that dialog returns true, copies its results into the VMChargeCurrent view model held in
 * _View, which is also the DataContext. The charge rows live in _View.listViewChargeItem and are
 * matched across dialogs by intChargeItemID, so that ID has to stay unique within the list. New
 * rows take the next ID after the current maximum, and both the row and its inner ViewChargeItem
 * report property changes to the view model. Finishing a charge runs several guards, then saves,
 * optionally prints, and refreshes the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Client.ChargeClient.Views;
using System.Linq;
using System.Windows.Documents;
using Model;
using Client.PrintTemplateManage;
namespace Client.ChargeClient
{
    /// <summary>
    /// VChargeCurrent.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeCurrent : UserControl
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so the bindings and every handler
        /// below share this one view model instance.
        /// </summary>
        public VMChargeCurrent _View;
        #region 方法
        public VChargeCurrent()
        {
            InitializeComponent();
            // The view model is built before DataContext is set, so bindings resolve against it
            // from the start.
            _View = new VMChargeCurrent();
            this.DataContext = _View;
        }
        /// <summary>
        /// 计算滞纳金
        /// </summary>
        private void btnComputeLateFee_Click(object sender, RoutedEventArgs e)
        {
            // Prepay rows have no period, so they take no late fee (as in the account-use dialog below).
            VComputeLatefee objForm = new VComputeLatefee
                (_View.listViewChargeItem.Where(c => c.ViewChargeItem.intChargeType != (int)ViewChargeItem.EnumChargetype.预存).ToList());
            // Fees are copied back only when the dialog returns true, so cancelling leaves every
            // row's decLateFee as it was.
            if (objForm.ShowDialog() == true)
            {
                foreach (ViewComputeLateFee objViewLateFee in objForm._View.listLateFee)
                {
                    // Each result is matched by intID to intChargeItemID with Single, which throws
                    // if the ID is missing or appears twice, so row IDs must stay unique.
                    _View.listViewChargeItem.Single
                        (c => c.intChargeItemID == objViewLateFee.intID).ViewChargeItem.decLateFee
                        = objViewLateFee.decLatefeeMoney;
                }
            }
        }
        /// <summary>
        /// 收费结束日期按钮
        /// </summary>
        private void btnEndDate_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the end-date popup; calendarFinishDate_SelectedDatesChanged closes it again
            // once a date is picked.
            popupFilishDate.IsOpen = !popupFilishDate.IsOpen;
        }
        /// <summary>
        /// 增加收费项目
        /// </summary>
        private void btnAddChargeItem_Click(object sender, RoutedEventArgs e)
        {
            VAddChargeItem objFrom = new VAddChargeItem(_View.intClientID);
            if (objFrom.ShowDialog() == true)
            {
                ViewChargeItemExt objViewChargeItem = new ViewChargeItemExt();
                objViewChargeItem.blnChecked = true;
                // IDs are local to this list: an empty list starts at 0, otherwise the new row
                // gets max plus one. For example, IDs 0, 3 and 4 give 5, and gaps left by deleted
                // rows are not reused.
                if (_View.listViewChargeItem.Count == 0)
                {
                    objViewChargeItem.intChargeItemID = 0;
                }
                else
                {
                    objViewChargeItem.intChargeItemID = _View.listViewChargeItem.Max(c => c.intChargeItemID)
                                                        + 1;
                }
                objViewChargeItem.ViewChargeItem.intChargeSettingID =
                    objFrom._View.SelectedChargeSetting.intChargeSettingID;
                objViewChargeItem.ViewChargeItem.intChargeType =
                    objFrom._View.SelectedChargeSetting.intChargeType;
                objViewChargeItem.strChargeType =
                    Model.EnumHelper.GetEnumDescription<ViewChargeItem.EnumChargetype>(objFrom._View.SelectedChargeSetting.intChargeType);
                objViewChargeItem.ViewChargeItem.decCount = objFrom._View.SelectedChargeSetting.decInputCount;
                // decInputMoney is nullable, so .Value throws InvalidOperationException if the
                // chosen setting has no input money.
                objViewChargeItem.ViewChargeItem.decMoney = objFrom._View.SelectedChargeSetting.decInputMoney.Value;
                objViewChargeItem.ViewChargeItem.decUnitPrice = objFrom._View.SelectedChargeSetting.decUnitPrice;
                objViewChargeItem.ViewChargeItem.dtmEndDate = objFrom._View.dtmEndDate;
                objViewChargeItem.ViewChargeItem.dtmStartDate = objFrom._View.dtmStartDate;
                objViewChargeItem.ViewChargeItem.intClientID = _View.intClientID;
                objViewChargeItem.ViewChargeItem.strSettingName = objFrom._View.SelectedChargeSetting.strChargeName;
                objViewChargeItem.ViewChargeItem.strMemo = objFrom._View.strChargeItemMemo;
                // Subscribing to both the inner item and the wrapper lets changes to either (money
                // fields or blnChecked) reach the same view model handler.
                objViewChargeItem.ViewChargeItem.PropertyChanged += _View.ViewChargeItem_PropertyChanged;
                objViewChargeItem.PropertyChanged += _View.ViewChargeItem_PropertyChanged;
                _View.listViewChargeItem.Add(objViewChargeItem);

            }
        }
        /// <summary>
        /// 修改收费批次信息
        /// </summary>
        private void btnEditChargeBatch_Click(object sender, RoutedEventArgs e)
        {
            VEditChargeBatch objFrm = new VEditChargeBatch();
            // Pre-fills the dialog with the current batch values so an unchanged dialog writes the
            // same values back.
            objFrm.txtOperateMan.Text = _View.strOperateMan;
            objFrm.dtpOperateDate.SelectedDate = _View.dtmOperateDate;
            objFrm.txtPrintSn.Text = _View.strPrintSn;
            objFrm.chkRememberOperateDate.IsChecked = _View.blnRememberOperateDate;
            objFrm.chkRememberOperateMan.IsChecked = _View.blnRememberOperateMan;
            if (objFrm.ShowDialog() == true)
            {
                _View.strOperateMan = objFrm.txtOperateMan.Text;
                // If the date picker is cleared, the previous dtmOperateDate is kept.
                if (objFrm.dtpOperateDate.SelectedDate != null)
				{
                    DateTime dt = (DateTime)objFrm.dtpOperateDate.SelectedDate;
                    // Keeps the picked day but stamps it with the current clock time, so a day
                    // picked at 14:20:07 is stored as that day at 14:20:07.
                    _View.dtmOperateDate = new DateTime(dt.Year, dt.Month, dt.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
				}
                _View.strPrintSn = objFrm.txtPrintSn.Text;
                // Casting the nullable IsChecked to bool throws if the checkbox is in its
                // indeterminate (null) state.
                _View.blnRememberOperateDate =(bool) objFrm.chkRememberOperateDate.IsChecked;
                _View.blnRememberOperateMan = (bool)objFrm.chkRememberOperateMan.IsChecked;
            }
        }
        /// <summary>
        /// 设置单个收费项优惠金额
        /// </summary>
        private void linkExempt_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = (Hyperlink)sender;
            // The hyperlink's Tag carries the row's intChargeItemID as text.
            int intID=int.Parse(link.Tag.ToString());
            // Single-row version of btnExempt_Click. The shared strExemptMemo is passed in and
            // stored back, so the memo carries over between exemption dialogs.
            VSetExempt objFrom = new VSetExempt
                (_View.listViewChargeItem.Where(c => c.intChargeItemID == intID).ToList(), _View.strExemptMemo);
            if (objFrom.ShowDialog() == true)
            {
                _View.strExemptMemo = objFrom._View.strExemptMemo;
                foreach (ViewSetExempt objViewSetExempt in objFrom._View.listViewSetExempt)
                {
                    // Only decExemptMoney is written back; the other fields of the row are left
                    // untouched.
                    _View.listViewChargeItem
                        .Single(c => c.intChargeItemID == objViewSetExempt.intSetExemptID)
                        .ViewChargeItem.decExemptMoney = objViewSetExempt.decExemptMoney;
                }
            }
        }
        /// <summary>
        /// 设置优惠金额
        /// </summary>
        private void btnExempt_Click(object sender, RoutedEventArgs e)
        {
            // At least one checked row is required, otherwise the dialog would open with an empty
            // list.
            if (_View.listViewChargeItem.Count(c => c.blnChecked) == 0)
            {
                MessageBox.Show("请选择要优惠的收费项目");
            }
            else
            {
                VSetExempt objFrom = new VSetExempt
                    (_View.listViewChargeItem.Where(c => c.blnChecked).ToList(), _View.strExemptMemo);
                if (objFrom.ShowDialog() == true)
                {
                    _View.strExemptMemo = objFrom._View.strExemptMemo;
                    foreach (ViewSetExempt objViewSetExempt in objFrom._View.listViewSetExempt)
                    {
                        _View.listViewChargeItem
                            .Single(c => c.intChargeItemID == objViewSetExempt.intSetExemptID)
                            .ViewChargeItem.decExemptMoney = objViewSetExempt.decExemptMoney;
                    }
                }
            }
        }
        /// <summary>
        /// 账户冲销
        /// </summary>
        private void btnUseAccount_Click(object sender, RoutedEventArgs e)
        {
            // intClientID is nullable, so .Value requires a client to be loaded. Only checked rows
            // that are not prepayments are offered for account offsetting.
            VSetUseAccount objFrom = new VSetUseAccount
                (_View.intClientID.Value,_View.listViewChargeItem.Where(c=>c.blnChecked&&c.ViewChargeItem.intChargeType!=(int)ViewChargeItem.EnumChargetype.预存).ToList());
            if (objFrom.ShowDialog() == true)
            {
                // The whole offset map is replaced. btnDoCharge_Click later compares its total
                // with the checked rows' decUseAccount.
                _View.dicAutopayInfo = objFrom._View.dicAutopayInfo;
            }
        }
        /// <summary>
        /// 选择收费结束日期
        /// </summary>
        private void calendarFinishDate_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedDatesChanged also fires when the selection is cleared; the null check skips
            // that case.
            if (calendarFinishDate.SelectedDate != null)
            {
                popupFilishDate.IsOpen = false;
                // Reloads the rows up to the chosen end date with no outer client name.
                _View.Refresh(_View.intClientID, null, calendarFinishDate.SelectedDate.Value);
            }
        }
        /// <summary>
        /// 删除收费项目
        /// </summary>
        private void btnDeleteChargeItem_Click(object sender, RoutedEventArgs e)
        {
            Button obj = sender as Button;
            // The button's Tag carries the row ID; the view model does the actual removal.
            int id = int.Parse(obj.Tag.ToString());
            _View.DeleteChargeItem(id);
        }
        /// <summary>
        /// 预存 
        /// </summary>
        private void btnAddPrepay_Click(object sender, RoutedEventArgs e)
        {
            VAddPrepay obj = new VAddPrepay(_View.intClientID.Value);
            if (obj.ShowDialog() == true)
            {
                ViewChargeItemExt objViewChargeItem = new ViewChargeItemExt();
                objViewChargeItem.blnChecked = true;
                // Prepay rows get their type description here directly instead of through
                // GetEnumDescription as in btnAddChargeItem_Click.
                objViewChargeItem.strChargeType = EnumHelper.ToDescriptionString(ViewChargeItem.EnumChargetype.预存);
                if (_View.listViewChargeItem.Count == 0)
                {
                    objViewChargeItem.intChargeItemID = 0;
                }
                else
                {
                    objViewChargeItem.intChargeItemID = _View.listViewChargeItem.Max(c => c.intChargeItemID)
                                                        + 1;
                }
                objViewChargeItem.ViewChargeItem.decExemptMoney = obj._View.decExemptMoney;
                // A fresh inner ViewChargeItem is attached here, so only the fields assigned after
                // this line are set on it. No dates, count or unit price are set.
                objViewChargeItem.ViewChargeItem = new ViewChargeItem();
                // Marking the row as a prepayment keeps it out of the late-fee and account-offset
                // dialogs, which filter this type out.
                objViewChargeItem.ViewChargeItem.intChargeType = (int)ViewChargeItem.EnumChargetype.预存;
                objViewChargeItem.ViewChargeItem.intChargeSettingID = obj._View.SelectedSetting.intChargeSettingID;
                objViewChargeItem.ViewChargeItem.decMoney = obj._View.decTotalMoney;
                objViewChargeItem.ViewChargeItem.decExemptMoney = obj._View.decExemptMoney;
                objViewChargeItem.ViewChargeItem.intClientID = _View.intClientID.Value;
                objViewChargeItem.ViewChargeItem.strSettingName = obj._View.SelectedSetting.strChargeName;
                objViewChargeItem.strPrepayExemptMemo = obj._View.strPrepayExemptMemo;
                objViewChargeItem.ViewChargeItem.PropertyChanged += _View.ViewChargeItem_PropertyChanged;
                objViewChargeItem.PropertyChanged += _View.ViewChargeItem_PropertyChanged;
                _View.listViewChargeItem.Add(objViewChargeItem);
            
            }
        }
        /// <summary>
        /// 完成
        /// </summary>
        private void btnDoCharge_Click(object sender, RoutedEventArgs e)
        {
            // Four guards run in order. Each one shows an error and returns before anything is
            // saved.
            if (_View.listViewChargeItem.Count(c => c.blnChecked) == 0)
            {
                MessageBox.Show("没有需要收费的项", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Blocks the charge when the amount received is below the amount due.
            if (_View._decGetMoney<_View._decChargeMoney)
            {
                MessageBox.Show("交费金额不足", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The offsets set in the account dialog must still match the checked rows. For
            // example, offsets totalling 50 against checked rows whose decUseAccount sums to 30
            // means rows were added or removed afterwards, so the offsets must be set again.
            if (_View.dicAutopayInfo.Sum(c => c.Value) != _View.listViewChargeItem.Where(c => c.blnChecked).Sum(c => c.decUseAccount))
            {
                MessageBox.Show("收费项有增减，请重新设置冲销金额", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // An outer (external) client name together with keeping the change as a balance is
            // rejected.
            if (string.IsNullOrEmpty(_View.strOuterClientName) == false && _View.blnSaveChange == true)
            {
                MessageBox.Show("外单位时，不能进行找零结存", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The print radio buttons pick one of three paths. This no-print path asks for
            // confirmation, then saves, reloads with no end date, and raises "ChargeFinish" so
            // listeners know the charge is done.
            if (rbNotPrint.IsChecked==true)
            {
                if (MessageBox.Show("确实要收费吗", "确定", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    _View.Save();
                    _View.Refresh(_View.intClientID, null, null);
                    _View.OnPropertyChanged("ChargeFinish");
                }
            }
            else if (rbPrintWithoutCharge.IsChecked == true)
            {
                // Prints without calling Save, so nothing is charged and the list is not
                // refreshed.
                _View.PrintWithoutCharge();
            }
            else
            {
                // The default path previews first (merged or per item, per rbMergeChargeItem).
                // Only on OK does it save and print the saved batch by the ID that Save returns.
                if (_View.Preview(rbMergeChargeItem.IsChecked == true) == System.Windows.Forms.DialogResult.OK)
                {
                    int intChargeBatchID = _View.Save();
                    PrintHistory.PrintCharge(intChargeBatchID, rbMergeChargeItem.IsChecked == true, false,false);
                    _View.Refresh(_View.intClientID, null, null);
                    _View.OnPropertyChanged("ChargeFinish");
                }
            }

        }

        private void menuClearChargeItem_Click(object sender, RoutedEventArgs e)
        {
            // Clearing is delegated entirely to the view model.
            _View.ClearChargeItem();
        }

        private void menuRefreshChargeItem_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other refresh calls, this one keeps the current outer client name.
            _View.Refresh(_View.intClientID, _View.strOuterClientName, null);
        }

        private void menuShowChargeItemByChargetype_Click(object sender, RoutedEventArgs e)
        {
            MenuItem obj = sender as MenuItem;
            // The menu item's Tag carries the numeric charge type to filter by.
            int intChargeType = int.Parse(obj.Tag.ToString());
            _View.ShowChargeItemByChargetype(intChargeType);
        }

        private void menuShowChargeItemByChargeSettingIDs_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewChargeItem == null || _View.listViewChargeItem.Count == 0)
                return;
            // Collects the distinct settings present in the list. For a duplicated setting ID, the
            // name from its first row is kept.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (ViewChargeItemExt item in _View.listViewChargeItem)
            {
                if (dic.ContainsKey(item.ViewChargeItem.intChargeSettingID) == false)
                {
                    dic.Add(item.ViewChargeItem.intChargeSettingID, item.ViewChargeItem.strSettingName);
                }
            }
            // The dialog lists these settings, and the IDs the user ticks become the filter.
            VSelectChargeSetting frm = new VSelectChargeSetting(dic);
            if (frm.ShowDialog() == true)
            {
                _View.ShowChargeItemBySettingIDs(frm.listSelectedSettingID);
            }
        }

        private void menuShowChargeItemByDate_Click(object sender, RoutedEventArgs e)
        {

            if (_View.listViewChargeItem == null || _View.listViewChargeItem.Count == 0)
                return;
            // Min and Max over nullable dates skip nulls. If every row lacks a date, the dialog
            // receives null.
            DateTime? minDate = _View.listViewChargeItem.Min(c => c.ViewChargeItem.dtmStartDate);
            DateTime? maxDate = _View.listViewChargeItem.Max(c => c.ViewChargeItem.dtmEndDate);
            VSelectGenDate frm = new VSelectGenDate(minDate, maxDate);
            if (frm.ShowDialog() == true)
            {
                // Either picker may be left empty, and its null value is passed to the view model
                // as is.
                _View.ShowChargeItemByDate(frm.dtpStartDate.SelectedDate, frm.dtpEndDate.SelectedDate);
            }
        }
        private void btnSplitChargeItem_Click(object sender, RoutedEventArgs e)
        {
            Button obj = sender as Button;
            int intChargeItemID = int.Parse(obj.Tag.ToString());
            // The row's current money seeds the split dialog, which returns a charged part and an
            // uncharged part.
            decimal decMoney = _View.listViewChargeItem.Single(c => c.intChargeItemID == intChargeItemID).ViewChargeItem.decMoney;
            VSplitMoney objFrom = new VSplitMoney(decMoney);
            if (objFrom.ShowDialog() == true)
            {
                // The view model performs the split using the two amounts returned for this row
                // ID.
                _View.SplitMoney(intChargeItemID, objFrom._View.decChargeMoney, objFrom._View.decUnChargeMoney);
            }
        }

        private void btnEditChargeItem_Click(object sender, RoutedEventArgs e)
        {
            Button obj = sender as Button;
            int intChargeItemID = int.Parse(obj.Tag.ToString());
            ViewChargeItemExt objchargeItemExt = _View.listViewChargeItem.Single(c => c.intChargeItemID == intChargeItemID);
            // The dialog receives the row's inner item, and only the six fields below are copied
            // back on OK.
            VEditChargeItem objFrom = new VEditChargeItem(objchargeItemExt.ViewChargeItem);
            if (objFrom.ShowDialog() == true)
            {
                objchargeItemExt.ViewChargeItem.decMoney = objFrom._View.ViewChargeItem.decMoney ;
                objchargeItemExt.ViewChargeItem.dtmStartDate = objFrom._View.ViewChargeItem.dtmStartDate;
                objchargeItemExt.ViewChargeItem.dtmEndDate = objFrom._View.ViewChargeItem.dtmEndDate;
                objchargeItemExt.ViewChargeItem.decLateFee = objFrom._View.ViewChargeItem.decLateFee;
                objchargeItemExt.ViewChargeItem.decExemptMoney = objFrom._View.ViewChargeItem.decExemptMoney;
                objchargeItemExt.ViewChargeItem.strMemo = objFrom._View.ViewChargeItem.strMemo;
            }
        }

        private void linkChangeRelatedClient_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = (Hyperlink)sender;
            int intClientID = int.Parse(link.Tag.ToString());
            // Raises a property-changed notification whose name encodes "ChangeClient$", the
            // client ID and that client's house code. First throws if no related client has this
            // ID.
            _View.OnPropertyChanged("ChangeClient$" + intClientID + "$"+_View.listViewClientRelated.Where(c => c.intClientID == intClientID).Select(c => c.strHouseCode).First()); 
        }
        #endregion
    }
}
