/*
 * Lists the open arrears entries through the bound view model and handles adding, editing,
 * deleting, selecting and exporting them. The single-add and edit dialogs ask the view model to
 * reload only when they return true. The batch wizard's answers are turned into one server call
 * that takes the client scope and the money rule, and the list is reloaded afterwards. Delete,
 * check-all and selection go to view-model methods and are guarded against an empty or null list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.UnCharge.Views;
using Client.Utility;
using Model;

namespace Client.UnCharge
{
    /// <summary>
    /// 挂账管理: the open arrears entries, with adding (one or by the wizard), editing, deleting and export.
    /// </summary>
    public partial class VUnChargeMain : UserControl
    {
        private VMUnChargeMain _View;

        public VUnChargeMain()
        {
            InitializeComponent();
            _View = new VMUnChargeMain();
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // The busy cursor goes up before the view model fetches the list again.
            UiServices.SetBusyState();
            _View.Refresh();
        }

        private void linkAddUnCharge_Click(object sender, RoutedEventArgs e)
        {
            VAddUnCharge win = new VAddUnCharge();
            if (win.ShowDialog() == true)
            {
                _View.Refresh();
            }
        }

        /// <summary>
        /// 批量挂账: the wizard collects the scope, the fee and the money; the server adds one entry per client.
        /// </summary>
        private void linkAddUnchargeWizard_Click(object sender, RoutedEventArgs e)
        {
            VAddUnchargeWizard win = new VAddUnchargeWizard();
            if (win.ShowDialog() != true)
            {
                return;
            }

            // The scope: one house code, the chosen clients, one building, or (none of them) every client.
            string strHouseCode = win.enumClientScope == VAddUnchargeWizard.EClientScope.OneClient ? win.strHouseCode : null;
            // Filled only for the 部分客户 scope; the wizard's chosen-client keys are passed as the ID
            // list.
            List<int> listClientID = win.enumClientScope == VAddUnchargeWizard.EClientScope.SomeClient ? win.dicSelectClient.Keys.ToList() : null;
            // Filled only when a building was actually chosen; OneBuilding with no building leaves
            // all three scopes null, which the server treats as every client.
            List<int> listBuildingID = win.enumClientScope == VAddUnchargeWizard.EClientScope.OneBuilding && win.intBuildingID.HasValue
                ? new List<int>() { win.intBuildingID.Value } : null;

            // The money: a specified amount, or unit price × the client's quantity (× periods).
            decimal? decShouldMoney = null;
            decimal? decUnitPrice = null;
            EntityUnCharge.EnumCountType? enumCountType = null;
            decimal? decPeriod = null;
            if (win.enumMoneyType == VAddUnchargeWizard.EMoneyType.SpecifyMoney)
            {
                decShouldMoney = win.decShouldMoney;
            }
            else
            {
                decUnitPrice = win.decUnitPrice;
                // The chosen count-type number is cast to EnumCountType, and no choice stays null.
                enumCountType = win.intCountType.HasValue ? (EntityUnCharge.EnumCountType?)win.intCountType.Value : null;
                // Period also sends the number of periods, so the money becomes price × quantity ×
                // periods; UnitPrice leaves decPeriod null, which gives price × quantity.
                if (win.enumMoneyType == VAddUnchargeWizard.EMoneyType.Period)
                {
                    decPeriod = win.decPeriod;
                }
            }

            UiServices.SetBusyState();
            // After the branch above, either decShouldMoney is set or decUnitPrice is set, and the
            // other one stays null.
            Gloabal.ApartmentServer.Uncharge_AddBatch(win.blnIsPrepay, strHouseCode, Gloabal.intApartmentInfoID, listBuildingID, listClientID,
                win.intChargeSettingID, decUnitPrice, enumCountType, decPeriod, decShouldMoney, win.dtmStartDate, win.dtmEndDate, win.strMemo);
            MessageBox.Show("挂账添加成功", "", MessageBoxButton.OK, MessageBoxImage.Information);
            _View.Refresh();
        }

        private void linkDeleteSelected_Click(object sender, RoutedEventArgs e)
        {
            // Covers both a list that was never loaded and a list with nothing ticked.
            if (_View.listViewUnCharge == null || _View.listViewUnCharge.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请选择要删除的挂账", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (MessageBox.Show("确实要删除选中的挂账吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            _View.DeleteSelected();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export needs at least one row in the loaded list.
            if (_View.listViewUnCharge == null || _View.listViewUnCharge.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            UiServices.SetBusyState();
            _View.ExportExcel();
        }

        private void chkCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewUnCharge == null)
            {
                return;
            }
            CheckBox checkBox = (CheckBox)sender;
            // IsChecked is a bool?, and an undetermined (null) state counts as unticking
            // everything.
            _View.CheckAll(checkBox.IsChecked == true);
        }

        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            _View.SelectContinous();
        }

        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            _View.CacelSelect();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // The button's Tag carries the entry's ID as text, and int.Parse throws if it isn't a
            // number.
            VEditUnCharge win = new VEditUnCharge(int.Parse(button.Tag.ToString()));
            if (win.ShowDialog() == true)
            {
                _View.Refresh();
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            if (MessageBox.Show("确实要删除此挂账吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            // The same Tag-as-ID form is used here, and this runs only after the user confirms
            // with OK.
            _View.DeleteSingle(int.Parse(button.Tag.ToString()));
        }
    }
}
