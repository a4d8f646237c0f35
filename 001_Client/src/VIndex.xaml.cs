/*
 * Code-behind for the main window, which hosts one page at a time in ctlContent and lets the menu
 * decide which page that is. Menu handlers either replace ctlContent.Content with a new page or
 * open a modal dialog that blocks until closed. A VMIndex view model is the DataContext, and its
 * RefreshApartmentList method is passed to pages and dialogs that change apartment data. When the
 * view model reports a new SelectedApartmentInfo, the page on screen is rebuilt as a fresh
 * instance of the same type. On load, menu items are shown or collapsed by the authority number in
 * their Tag, and the welcome page is placed in ctlContent.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage;
using Client.ChargeClient;
using Client.CurrentReport;
using Model;
using Client.ChargeSettingManage;
using Client.SystemSetting;
using Client.UserManage;
using System.Data.SqlClient;
using Client.Autopay;
using Client.ApartmentManage;
using Client.AdminTools;
using System.Diagnostics;

namespace Client
{
    /// <summary>
    /// VIndex.xaml 的交互逻辑
    /// </summary>
    public partial class VIndex : Window
    {
        /// <summary>
        /// Shared view model; the menus bind to it, and its RefreshApartmentList is handed to
        /// apartment pages and the edit dialog so they can reload the apartment list.
        /// </summary>
        private Client.Views.VMIndex _View;

       

        public VIndex()
        {
            InitializeComponent();

           



            // The view model must exist and be the DataContext before the property-change handler
            // is attached below, since that handler reads _View.
            _View = new Views.VMIndex();
            this.DataContext = _View;

            // The result and its strMemo may be null; the condition checks both before calling
            // ToLower, so a missing record leaves the title unchanged.
            EntityDogInfo doginfo = Gloabal.ApartmentServer.ApartmentInfo_GetDogInfo();
            if(doginfo!=null&&doginfo.strMemo!=null&&doginfo.strMemo.ToLower().Contains("abc"))
            {
                // Case-insensitive match: a memo of "ABC-1" contains "abc" after ToLower, so the
                // title gets "NA" appended.
                this.Title = this.Title + "NA";
            }


            // From here on, any change of the selected apartment rebuilds the current page through
            // _View_PropertyChanged.
            _View.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_View_PropertyChanged);
          
        }

        /// <summary>
        /// Rebuilds the page on screen when the selected apartment changes, so it reloads its data
        /// for the new apartment. It relies on ctlContent already holding a page, which
        /// Window_Loaded puts there; GetType on null content would throw.
        /// </summary>
        private void _View_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedApartmentInfo")
            {
                // Pages whose constructors take arguments are matched first; any other type goes
                // through Activator.CreateInstance, which needs a public parameterless constructor
                // and otherwise throws MissingMethodException.
                Type currentType = ctlContent.Content.GetType();

                if (currentType == typeof(Client.ApartmentManage.VApartmentList))
                {
                    // A new apartment list keeps the same refresh callback, so edits made on it
                    // still reload the view model's apartment list.
                    ctlContent.Content = new Client.ApartmentManage.VApartmentList(new ApartmentManage.VApartmentList.FreshParent(_View.RefreshApartmentList));
                }
                else if (currentType == typeof(Client.UserManage.VUserList))
                {
                    // The rebuilt user list is always filtered by the current apartment ID, even
                    // when the list on screen was opened from menuLoginUser_Click with null.
                    ctlContent.Content = new Client.UserManage.VUserList(Gloabal.intApartmentInfoID);
                }
                else if (currentType == typeof(VWelcome))
                {
                    ctlContent.Content = new VWelcome(new VWelcome.SetParentContent(SetContent));
                }
                else if (currentType == typeof(VClientDetail))
                {
                    // Rebuilt with (null, false), the plain detail view, even if the page on
                    // screen was the prompt-filtered version opened through SetContent.
                    ctlContent.Content = new VClientDetail(null, false);
                }
                else if (currentType == typeof(VUnchargeDateList))
                {
                    // Uses the prompt type stored statically on VWelcome, so a list opened from
                    // the menu with null comes back with that prompt type after an apartment
                    // switch.
                    ctlContent.Content = new VUnchargeDateList(VWelcome.intUnchargePromptType);
                }
                else
                    ctlContent.Content = Activator.CreateInstance(currentType);
            }
        }


        /// <summary>
        /// Navigation callback handed to VWelcome, which lets the welcome page pick the next page
        /// by type. Types not named here must have a public parameterless constructor for
        /// Activator.CreateInstance.
        /// </summary>
        public void SetContent(Type typeContent)
        {
            if (typeContent == typeof(Client.ApartmentManage.VApartmentList))
                ctlContent.Content = new ApartmentManage.VApartmentList(new ApartmentManage.VApartmentList.FreshParent(_View.RefreshApartmentList));
            else if (typeContent == typeof(VClientDetail))
            {
                // Prompt days come from the server for the current apartment; with 30 days and a
                // current date of the 1st, the detail page gets a date 30 days later (the 31st, or
                // the next month's 1st for a 30-day month) and true for prompt mode.
                int intHomePagePromptDays = Gloabal.ApartmentServer.TextValueConfig_GetContractPromptDays(Gloabal.intApartmentInfoID);
                ctlContent.Content = new VClientDetail(DateTime.Now.AddDays(intHomePagePromptDays), true);
            }
            else if (typeContent == typeof(VUnchargeDateList))
            {
                // Same static prompt type as in _View_PropertyChanged, so both ways of reaching
                // this page build it the same way.
                ctlContent.Content = new VUnchargeDateList(VWelcome.intUnchargePromptType);
            }
                

            else
                ctlContent.Content = Activator.CreateInstance(typeContent);

        }

        private void menuApartmentSetting_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VApartmentList(new ApartmentManage.VApartmentList.FreshParent(_View.RefreshApartmentList));
        }

        private void menuHome_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VWelcome(new VWelcome.SetParentContent(SetContent));
            
        }

        /// <summary>
        /// Walks the submenu tree depth-first and sets each MenuItem's visibility from its Tag, in
        /// the same way Window_Loaded treats the top-level items.
        /// </summary>
        private void SetMenuVisible(MenuItem itemParent)
        {
            foreach (object itemMenu in itemParent.Items)
            {
                if (itemMenu is MenuItem)
                {
                    MenuItem subMenu = itemMenu as MenuItem;
                    // Items without a string Tag keep the visibility set in XAML, but their
                    // children are still checked by the recursive call below.
                    if (subMenu.Tag is string)
                    {
                        // int.Parse throws FormatException if a Tag string isn't a whole number,
                        // so every Tag set in XAML must be numeric.
                        int subauthority = int.Parse(subMenu.Tag.ToString());
                        if (Gloabal.HaveAuth(subauthority))
                        {
                            subMenu.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            subMenu.Visibility = Visibility.Collapsed;
                        }
                    }
                    // Recursion happens even for a collapsed item, so its children get visibility
                    // values too, though a collapsed parent hides them on screen anyway.
                    SetMenuVisible(subMenu);
                }
            }
        }

        /// <summary>
        /// Applies authority rules to the top-level menu and then to every submenu, hides the
        /// company query when there is little to compare, and shows the welcome page.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (object item in menuMain.Items)
            {
                if (item is MenuItem)
                {
                    MenuItem menuItem = item as MenuItem;
                    // Non-MenuItem entries such as separators are skipped by the type check above;
                    // a MenuItem without a string Tag keeps its XAML visibility.
                    if (menuItem.Tag is string)
                    {
                        int authority = int.Parse(menuItem.Tag.ToString());
                        if (Gloabal.HaveAuth(authority))
                        {
                            menuItem.Visibility = Visibility.Visible;
                        }
                        else
                            menuItem.Visibility = Visibility.Collapsed;
                    }
                    // Submenus are checked after their parent, through SetMenuVisible, with the
                    // same Tag rule.
                    SetMenuVisible(menuItem);
                }
            }


            // This check runs after the authority pass, so it overrides it: with one apartment
            // (Count 1) the company query is collapsed even for a user allowed to see it.
            if (_View.listApartmentInfo.Count < 2)
            {
                menuCompanyQuery.Visibility = Visibility.Collapsed;
            }


            // Setting the first page here is what gives _View_PropertyChanged a non-null Content
            // to read.
            ctlContent.Content = new VWelcome(new VWelcome.SetParentContent(SetContent));
        }

        /// <summary>
        /// Each of these handlers replaces the hosted page with a new instance, so the old page and
        /// any unsaved input on it are dropped.
        /// </summary>
        private void menuChargeClient_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.ChargeClient.VChargeMain();
        }

        private void menuChargeAll_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new ChargeClientMany.VChargeAll();
        }

        private void menuAutopay_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new AutopayMain();
        }

        private void menuMoneyListByDay_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByDay();
        }

       

        private void menuChargeRate_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VChargeRate();
        }




        private void menuChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.ChargeSettingManage.VChargeSettingMain();
        }

        private void menuClientMange_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.ClientManage.VClientManageMain();
        }

        private void menuImportClient_Click(object sender, RoutedEventArgs e)
        {
            // Import and setup screens open as modal windows with ShowDialog, which blocks until
            // they close and leaves the hosted page unchanged.
            Client.InitData.ImportClientInfo form = new Client.InitData.ImportClientInfo();
            form.ShowDialog();
        }

        private void menuCompanyOption_Click(object sender, RoutedEventArgs e)
        {
            VCompanyOption form = new VCompanyOption();
            form.ShowDialog();
        }

        private void menuClearData_Click(object sender, RoutedEventArgs e)
        {
            VClearData form = new VClearData();
            form.ShowDialog();
        }

        private void menuAutopayDetailBySetting_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VAutopayDetail_BySetting();
        }

        private void menuMeterInput_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new MeterInput.VMeterInputList();
        }

        private void menuUncharge_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.UnCharge.VUnChargeMain();
        }

        private void menuSettingByMonth_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VChargeSettingByMonth();
        }

        private void menuChargedList_Client_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VChargedHistory_Client();
        }

        private void menuChargedList_Setting_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VChargedHistory_Setting();
        }

        private void menuUnChargedList_Client_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VUnChargeList_Client();
        }

        private void menuUnChargedList_Setting_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VUnChargeList_Setting();
        }



        private void menuEditCurrentApartment_Click(object sender, RoutedEventArgs e)
        {
            Client.ApartmentManage.VApartmentEdit objForm = new Client.ApartmentManage.VApartmentEdit(Gloabal.intApartmentInfoID);
            // ShowDialog returns bool?; only true reloads the apartment list, while false or null
            // (closed without a DialogResult) skips it.
            bool? result = objForm.ShowDialog();
            if (result == true)
            {
                _View.RefreshApartmentList();
            }
        }

        private void menuLoginUser_Click(object sender, RoutedEventArgs e)
        {
            // Passes null instead of an apartment ID, unlike menuCurrentLoginUser_Click below,
            // which passes the current one.
            ctlContent.Content = new Client.UserManage.VUserList(null);
        }

        private void menuCurrentLoginUser_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.UserManage.VUserList(Gloabal.intApartmentInfoID);
        }




        private void menuExemptDetail_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VExemptDetail();
        }

        private void menuPrepayDetail_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VPrepayDetail();
        }

        private void menuClientDetail_Click(object sender, RoutedEventArgs e)
        {
            // Opens the plain detail view, the same arguments _View_PropertyChanged uses when it
            // rebuilds this page.
            ctlContent.Content = new VClientDetail(null, false);
        }

        private void menuCharngePassword_Click(object sender, RoutedEventArgs e)
        {
            Client.SystemSetting.VChangePassword form = new Client.SystemSetting.VChangePassword();
            form.ShowDialog();
        }

        private void menuSetPrintTemplate_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.PrintTemplateManage.VPrintTempateMain();
        }

        private void menuBuildingStatus_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VHouseStatus();
        }

        private void menuCharngeLogUser_Click(object sender, RoutedEventArgs e)
        {
            // The login window is shown before this one closes, so under WPF's default
            // OnLastWindowClose shutdown mode an open window remains and the app keeps running.
            VLogin form = new VLogin();
            form.Show();
            this.Close();
        }

        private void menuApartmentOption_Click(object sender, RoutedEventArgs e)
        {
            VApartmentOption form = new VApartmentOption();
            form.ShowDialog();
        }

        private void menuImportUnChargeByMoney_Click(object sender, RoutedEventArgs e)
        {
            Client.InitData.VImportUnChargeInfoByMoney view = new Client.InitData.VImportUnChargeInfoByMoney();
            view.ShowDialog();
        }

        private void menuImportUnChargeByDate_Click(object sender, RoutedEventArgs e)
        {
            Client.InitData.VImportUnChargeInfoByDate view = new Client.InitData.VImportUnChargeInfoByDate();
            view.ShowDialog();
        }

        private void menuImportClientAccount_Click(object sender, RoutedEventArgs e)
        {
            Client.InitData.VImportClientAccount view = new Client.InitData.VImportClientAccount();
            view.ShowDialog();
        }

        private void menuBackupDb_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.SystemSetting.VBackupDb();
        }

        private void menuImportChargedInfo_Click(object sender, RoutedEventArgs e)
        {
            Client.InitData.VImportChargedInfo view = new Client.InitData.VImportChargedInfo();
            view.ShowDialog();
        }

        private void menuProductInfo_Click(object sender, RoutedEventArgs e)
        {
            Client.SystemSetting.VSoftWareInfo form = new Client.SystemSetting.VSoftWareInfo();
            form.ShowDialog();
        }

        private void menuMsgLog_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.CurrentReport.VSMList();
        }

        private void menuCustomerService_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.CustomerService.VServiceList();
        }

        private void menuOperateLog_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.CurrentReport.VOperateLogList();
        }

        private void linkWebsite_Click(object sender, RoutedEventArgs e)
        {
            // On .NET a web address opens only through the shell (UseShellExecute), as in the two help items below.
            Process.Start(new ProcessStartInfo("http://www.jaltero.example") { UseShellExecute = true });
        }

        private void menuQuickStart_Click(object sender, RoutedEventArgs e)
        {
            // Same shell launch as linkWebsite_Click; the address has a non-ASCII file name that
            // the shell receives unchanged.
            Process.Start(new ProcessStartInfo("http://www.jaltero.example/demo/快速入门.htm") { UseShellExecute = true });
        }

        private void menuOnlineDemo_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("http://www.jaltero.example/sub-demo.html") { UseShellExecute = true });
        }

        private void menuShouldChargeList_Setting_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VShouldCharge_Setting();
        }

        private void menuShouldChargeList_Client_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VShouldCharge_Client();
        }

        private void menuMoneyListByBuilding_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByBuilding();
        }

        private void menuClientAccount_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VClientAccountList();
        }

        private void menuMoneyListByPeriod_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByPeriod();
        }

        private void menuSqlManage_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.SystemSetting.SqlManage();
        }

        private void menuExitClick(object sender, RoutedEventArgs e)
        {
            // Shutdown ends the whole application, closing every open window, not just this one.
            Application.Current.Shutdown();
        }

        private void menuChargedByApartment_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new CompanyReport.VChargedByApartment();
        }

        private void menuChargeRateByApartment_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new CompanyReport.VChargeRateByApartment();
        }

        private void menuEditClientAccountClick(object sender, RoutedEventArgs e)
        {
            VClientAccountEdit view = new VClientAccountEdit();
            view.ShowDialog();
        }

        private void menuMergeSettingClick(object sender, RoutedEventArgs e)
        {
            VMergeChargeSetting view = new VMergeChargeSetting();
            view.ShowDialog();
        }

        private void menuEditChargeBatch_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VChargeBatchListForEdit();
        }

        private void menuMoneyListByCashway_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByPayWay();
        }

        private void menuUnchargeDateList_Click(object sender, RoutedEventArgs e)
        {
            // Passes null as the prompt type, where SetContent and _View_PropertyChanged pass
            // VWelcome.intUnchargePromptType.
            ctlContent.Content = new VUnchargeDateList(null);
        }

        private void menuMeterDetail_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMeterDetail();
        }

        private void menuMoneyListByUser_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByUser();
        }

        private void menuMoneyListByClient_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByClient();
        }

        private void menuMsgCountBySender_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VSMCountBySender();
        }

        private void menuMsgCountBySendDate_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VSMCountBySendDate();
        }

        private void menuMoneyListByAudit_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByAuditCode();
        }

        private void menuMoneyListByMonth_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByMonth();
        }

        private void menuUp_Click(object sender, RoutedEventArgs e)
        {
            VUpGrade form = new VUpGrade();
            // Each click creates a new dialog; nothing is kept between openings.
            form.ShowDialog();
        }

        private void menuAutopayDetailByClient_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VAutopayDetail_ByClient();
        }

        private void menuMoneyListBTax_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new VMoneyByTax();
        }

        private void menuParkManage_Click(object sender, RoutedEventArgs e)
        {
            ctlContent.Content = new Client.ParkManage.VParkManageMain();
        }

        private void menuImportParkInfo_Click(object sender, RoutedEventArgs e)
        {
            Client.InitData.VImportParkInfo view = new Client.InitData.VImportParkInfo();
            view.ShowDialog();
        }

        private void menuBuildingStatusSetting_Click(object sender, RoutedEventArgs e)
        {
            VBuildingStatusList view = new VBuildingStatusList();
            view.ShowDialog();
        }

        private void menuClientCompany_Click(object sender, RoutedEventArgs e)
        {
           VCompanyList view = new VCompanyList();
           view.ShowDialog();
        }

        private void menuPayWay_Click(object sender, RoutedEventArgs e)
        {
            VPayWayList view = new VPayWayList();
            view.ShowDialog();
        }

        private void menuAdjustSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            // Modal like the other setting dialogs; its result is ignored, so the hosted page is
            // not refreshed after it closes.
            Client.AdminTools.VAdjustSettingDetail view = new Client.AdminTools.VAdjustSettingDetail();
            view.ShowDialog();
        } 
    }
}
