/*
 * Looks up a client by house code and shows that client's charges. The code is either typed, with
 * auto-complete, or picked in a search dialog. The client's current charges appear in an embedded
 * view on one tab and their charge history on another. The page's view model keeps the chosen
 * client, while the embedded view's own model loads charges through Refresh and returns an error
 * text that is empty on success. The page listens to that model's notifications: finishing a
 * charge reloads the account and discards the history tab, and a ChangeClient notification
 * switches the page to another client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Client.ChargeClient.Views;
using Client.CommonForm;
using Client.ClientManage;

namespace Client.ChargeClient
{
    /// <summary>
    /// Interaction logic for VChargeMain.xaml
    /// </summary>
    public partial class VChargeMain : UserControl
    {
        /// <summary>
        /// View model for the page; its ClientInfo holds the client being shown and is set to null
        /// when a lookup finds nothing.
        /// </summary>
        private VMChargeMain _View;
        /// <summary>
        /// Embedded current-charges view, created once here and reused for every client; its _View
        /// model loads the data and raises the ChargeFinish and ChangeClient notifications handled
        /// below.
        /// </summary>
        private VChargeCurrent _VChargeCurrent;
        public VChargeMain()
        {
            InitializeComponent();
            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            // Suggestions come from the same global house-code list as ItemsSource, and AutoAppend
            // completes the typed text.
            txtHouseCode.AutoCompleteManager.DataProvider= new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;
            _View = new VMChargeMain();
            this.DataContext = _View;

                _VChargeCurrent = new VChargeCurrent();
            
            tabChargeCurrent.Content = _VChargeCurrent;

        }

        private void btnClientCodeOK_Click(object sender, RoutedEventArgs e)
        {
            // With the this-apartment option the house code is resolved to a client record first;
            // otherwise the raw text goes to Refresh as its second argument, with no client ID.
            if (rbClientType_ThisApartment.IsChecked == true)
            {
                List<Model.EntityClient> listClient = Gloabal.ApartmentServer.Client_GetByHouseCode(txtHouseCode.Text, Gloabal.intApartmentInfoID,true);
                // When nothing matches, both the page's client and the current-charges view are
                // cleared before returning.
                if (listClient.Count == 0)
                {
                    MessageBox.Show("没有找到此客户编号，请检查", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    _View.ClientInfo = null;
                    _VChargeCurrent._View.Refresh(null,null, null);
                    tabChargeCurrent.Focus();
                    return;
                }
                // Single needs exactly one client flagged as living among the matches; zero or
                // several throw InvalidOperationException.
                _View.ClientInfo = listClient.Single(c => c.blnIsLiving);
             
                string strerr=_VChargeCurrent._View.Refresh(_View.ClientInfo.intClientID, null, null);
                // Removing before adding keeps exactly one subscription however often the lookup
                // runs, so each notification is handled once.
                _VChargeCurrent._View.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ChargeCurrentView_PropertyChanged);
                _VChargeCurrent._View.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ChargeCurrentView_PropertyChanged);
                if (!string.IsNullOrEmpty(strerr))
                {
                    System.Windows.MessageBox.Show("读取数据出错:\r\n" + strerr, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                if (_VChargeCurrent._View.listViewChargeItem.Count == 0)
                {
                    MessageBox.Show("此客户无欠费数据");
                }
            }
            else
            {
                _VChargeCurrent._View.Refresh(null, txtHouseCode.Text, null);
            }
            tabChargeCurrent.Focus();
        }

        private void ChargeCurrentView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // After ChargeFinish the account summary is reloaded and the history tab emptied, so
            // tabChargeHistory_Click builds a fresh list on its next click.
            if (e.PropertyName == "ChargeFinish")
            {
                _View.RefreshClientAccount();
                tabChargedHistory.Content = null;
            }
            else if (e.PropertyName.Contains("ChangeClient"))
            { 
                // The name packs the target as ChangeClient$id$houseCode: for
                // "ChangeClient$12$A-101", arr[1] is "12" and arr[2] is "A-101"; int.Parse throws
                // if the ID part is not numeric.
                string[] arr=e.PropertyName.Split(new char[]{'$'});
                int intClientID =int.Parse(arr[1]);
                 string strHouseCode=arr[2];
                _View.ClientInfo = Gloabal.ApartmentServer.Client_GetByID(intClientID);
                txtHouseCode.Text = strHouseCode;
                 string strerr = _VChargeCurrent._View.Refresh(intClientID, null, null);
                 tabChargeCurrent.Focus();
                 if (!string.IsNullOrEmpty(strerr))
                 {
                     System.Windows.MessageBox.Show("读取数据出错:\r\n" + strerr, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                 }
            }
        }

      

        /// <summary>
        /// Pressing Enter in the house-code box runs the same lookup as the OK button; that handler
        /// never reads the null sender and args.
        /// </summary>
        private void txtHouseCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                btnClientCodeOK_Click(null,null);
            }
        }

        /// <summary>
        /// Loads a client picked in the search dialog the same way as a direct lookup and
        /// subscribes to the current-charges notifications exactly once.
        /// </summary>
        private void btnClientSearch_Click(object sender, RoutedEventArgs e)
        {
            VSelectOneClient objVSelectOneClient = new VSelectOneClient();
            if (objVSelectOneClient.ShowDialog() == true)
            {
                this.txtHouseCode.Text = objVSelectOneClient.SelectedClient.strHouseCode;
                _View.ClientInfo = Gloabal.ApartmentServer.Client_GetByID(objVSelectOneClient.SelectedClient.intClientID);
             
               
                string strerr = _VChargeCurrent._View.Refresh(objVSelectOneClient.SelectedClient.intClientID, null, null);
                  _VChargeCurrent._View.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ChargeCurrentView_PropertyChanged);
                  _VChargeCurrent._View.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ChargeCurrentView_PropertyChanged);
                  tabChargeCurrent.Focus();
                
                
                if (!string.IsNullOrEmpty(strerr))
                {
                    System.Windows.MessageBox.Show("读取数据出错:\r\n" + strerr, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                else if (_VChargeCurrent._View.decShouldMoney == 0)
                {
                    MessageBox.Show("此客户无欠费数据");
                }
            }
        }

        private void tabChargeHistory_Click(object sender, RoutedEventArgs e)
        {
            // The existing history list is kept when it was built for the same client ID and outer
            // client name as the current-charges view; otherwise, or once the tab has been
            // emptied, a new VChargedList is created.
            if (tabChargedHistory.Content != null)
            {
                VChargedList userControl = tabChargedHistory.Content as VChargedList;
                if (userControl.intClientID == _VChargeCurrent._View.intClientID && userControl.strOuterClientName == _VChargeCurrent._View.strOuterClientName)
                    return;
            }
           
            tabChargedHistory.Content = new VChargedList(_VChargeCurrent._View.intClientID, _VChargeCurrent._View.strOuterClientName);

        }



        private void linkClientName_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ClientInfo == null)
                return;

            int intClientID = _View.ClientInfo.intClientID;
            // With the permission checked by HaveAuth(53), the client is opened for editing by
            // house ID and reloaded on OK; without it, a read-only detail window opens by client
            // ID.
            if (Gloabal.HaveAuth(53))
            {
                VEditClient objVEditClient = new VEditClient(_View.ClientInfo.intHouseID);
                if (objVEditClient.ShowDialog() == true)
                {
                    btnClientCodeOK_Click(null, null);
                }
            }
            else
            {
                VClientDetail objVClientDetail = new VClientDetail(intClientID);
                objVClientDetail.ShowDialog();
            }
        }

        private void linkClientAccount_Click(object sender, RoutedEventArgs e)
        {
            // The hyperlink's Tag carries the client ID as text; a missing Tag does nothing.
            Hyperlink objHyperlink = sender as Hyperlink;
            if (objHyperlink.Tag == null)
                return;
            int intClientID= int.Parse(objHyperlink.Tag.ToString());
            VClientAccountDetail objVClientAccountDetail = new VClientAccountDetail(intClientID);
            objVClientAccountDetail.ShowDialog();
        }

    }
   /// <summary>
   /// Holds a ManualResetEvent together with a list of integers.
   /// </summary>
   public  class Param
    {
       public System.Threading.ManualResetEvent mrEvent;
       public List<int> praData;
         
    }
}
