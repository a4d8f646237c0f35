/*
 * Report of charged amounts per building, backed by VMMoneyByBuilding, which is given the grid and
 * the drill-down handler. Clicking a cell link opens VMoneyByDay_Setting_Detail for that cell's
 * building. The window is filtered by the report's dates and pay IDs, and by either the cell's own
 * charge setting or every selected one. Query and export set the busy state before calling the
 * view model.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CommonForm;
using Client.CurrentReport.Views;
using Client.Utility;
using Model;

namespace Client.CurrentReport
{
    /// <summary>
    /// 按楼栋统计收费金额
    /// </summary>
    public partial class VMoneyByBuilding : UserControl
    {
     
        private VMMoneyByBuilding _View;
    
        public VMoneyByBuilding()
        {
            InitializeComponent();
            _View = new VMMoneyByBuilding(gvChargedBulding,new RoutedEventHandler(linkViewContentDetail));
            this.DataContext = _View;
        }

        private void linkViewContentDetail(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            var detail = link.Tag as MoneyByBulding_Content;

            var ids = new List<int>();
            // A row without a charge setting (the totals row) takes the selected settings its cells were summed over.
            if (detail.intChargeSettingID.HasValue)
            {
               ids.Add( detail.intChargeSettingID.Value);
            }
            else
            {
                ids = _View.SelectedSettingIDs;
            }
            var buildingIDs = new List<int>();
            // The drill-down always covers exactly one building: the one the clicked cell belongs
            // to.
            buildingIDs.Add(detail.intBuildingID);

            var view = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, _View.dtmStartDay, _View.dtmEndDay,
                ids, buildingIDs, _View.SelectedPayIDs, Model.ViewMoneyByDay.EnumSource.楼栋统计, null,
                null, null);

            view.Show();
        }


        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // Set before the refresh so the busy cursor shows while the report reloads.
            UiServices.SetBusyState();
            _View.Refresh();
        }
     

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A table with only one row is treated as having no data, the same as a null table.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 1)
            {
                MessageBox.Show("没有需要导出的数据","", MessageBoxButton.OK, MessageBoxImage.Hand); 
                return;
            }
                
            UiServices.SetBusyState();
            _View.ExportExcel();


        }
    }
}
