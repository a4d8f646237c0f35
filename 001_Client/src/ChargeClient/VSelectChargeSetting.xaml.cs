/*
 * Shows a checklist of charge settings built from an ID-to-name dictionary and, on OK, stores the
 * IDs of the checked entries in listSelectedSettingID. The caller reads that field after the
 * dialog returns true; if the user cancels or closes the window, the field is never assigned here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.ChargeClient.Views;
using Model;

namespace Client.ChargeClient
{
    /// <summary>
    /// VSelectChargeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectChargeSetting : Window
    {
        VMSelectChargeSetting _View;
        public VSelectChargeSetting(Dictionary<int,string> dicSetting)
        {
            InitializeComponent();            
            _View = new Views.VMSelectChargeSetting(dicSetting);          
            this.DataContext = _View;
            this.Activate();
        }

        // 选择的收费代码ID
        public List<int> listSelectedSettingID;
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With nothing checked the dialog stays open. A true DialogResult therefore always
            // comes with at least one selected ID.
            if (_View.listChargeSetingFilter.Count(c => c.blnIsChecked) == 0)
            {
                MessageBox.Show("请选择要显示的收费项目", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            listSelectedSettingID = _View.listChargeSetingFilter.Where(c=>c.blnIsChecked).Select(c => c.intChargeSettingID).ToList();            
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
