/*
 * Code-behind for a dialog that offsets a client's account against selected charge items through a
 * VMSetUseAccount model. It counts live validation errors so that OK is enabled only while none
 * remain. OK rejects a negative remaining account total; otherwise it saves and returns true to
 * the caller. The check boxes pass the row's charge item ID, or the header state, to the model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Model;
using Client.ChargeClient.Views;
namespace Client.ChargeClient
{
    /// <summary>
    /// VSetUseAccount.xaml 的交互逻辑
    /// </summary>
    public partial class VSetUseAccount : Window
    {
        /// <summary>
        /// Public, so the caller can read the model's results after the dialog closes.
        /// </summary>
        public VMSetUseAccount _View;
        /// <summary>
        /// 验证错误数
        /// </summary>
        private int _intErrorCount = 0;
        /// <summary>
        /// 冲销账户
        /// </summary>
        /// <param name="intClientID"></param>
        /// <param name="listViewChargeItemExt"></param>
        public VSetUseAccount(int intClientID, List<Client.ChargeClient.Views.ViewChargeItemExt> listViewChargeItemExt)
        {
            InitializeComponent();
            _View = new VMSetUseAccount(intClientID, listViewChargeItemExt);
            this.DataContext = _View;
            this.Activate();
        }


        #region Eventhandlers
        /// <summary>
        /// 数据验证引发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
            // For example, two invalid fields give a count of 2 and disable OK; fixing both brings
            // it back to 0 and enables OK.
            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
             
            // A negative remainder means more was offset than the accounts hold, so nothing is
            // saved and the dialog stays open.
            if (_View.decTotalLeftAccount<0)
            {
                MessageBox.Show("冲销金额不能大于总帐户金额", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.Save();
           
            // Setting DialogResult closes the dialog and makes ShowDialog return true to the
            // caller.
            DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 冲销帐户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUseAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;

            // The check box's Tag carries the charge item ID; int.Parse throws if it is not a
            // whole number.
            int intChargeItemID = int.Parse(checkBox.Tag.ToString());

            _View.UseAllAccount(intChargeItemID, (bool)checkBox.IsChecked);
        }

        private void btnCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox  checkBox = (CheckBox)sender;
            // The header box's checked state is applied through the model's CheckAll.
            _View.CheckAll((bool)checkBox.IsChecked);
        }
        #endregion


       
    }
}
