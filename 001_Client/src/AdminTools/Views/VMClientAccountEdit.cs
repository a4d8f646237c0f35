/*
 * Loads one client by house code and edits that client's account amounts, one row per charge
 * setting. RefreshClient must run first, because it fills objEntityClient and listClientAccount,
 * which EditClientAccount and DeleteClientAccount read to build SQL sent through
 * Gloabal.ApartmentServer. decTotalAccount keeps the sum taken at load time, while
 * decNewTotalAccount is recomputed from the current rows, so the two differ once amounts are
 * edited. Row change handlers keep bindings on the new total up to date.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.AdminTools.Views
{
    public class VMClientAccountEdit : ViewModelBase
    {
        private string _strHouseCode;
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set { _strHouseCode = value; }
        }

        private EntityClient _objEntityClient;
        public EntityClient objEntityClient
        {
            get { return _objEntityClient; }
            set { _objEntityClient = value; }
        }


        private ObservableCollection<ViewClientAccount> _listClientAccount;
        public ObservableCollection<ViewClientAccount> listClientAccount
        {
            get { return _listClientAccount; }
            set { _listClientAccount = value; }
        }

        private decimal _decTotalAccount;
        public decimal decTotalAccount
        {
            get { return _decTotalAccount; }
            set { _decTotalAccount = value; }
        }

        /// <summary>
        /// Summed again on every read. For example, rows of 100 and 50.5 give 150.5, and a null
        /// list gives 0.
        /// </summary>
        public decimal decNewTotalAccount
        {
            get
            {
                if (listClientAccount == null)
                    return 0;

                return listClientAccount.Sum(c => c.decAccount);
            }
        }

        public string RefreshClient()
        {
            string strError = string.Empty;
            var listClients = Gloabal.ApartmentServer.Client_GetByHouseCode(strHouseCode, Gloabal.intApartmentInfoID, true);
            // Exactly one matching client is required. Zero or several matches clear all loaded
            // state and return a message, while success returns an empty string.
            if (listClients.Count == 1)
            {
                objEntityClient = listClients[0];
                listClientAccount = Gloabal.ApartmentServer.ClientAccount_GetViewClientAccount(objEntityClient.intClientID).ToObservableCollection();
                foreach (var c in listClientAccount)
                {
                    // Only rows loaded here are hooked, so an amount edit in any of them raises
                    // the total notifications.
                    c.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(c_PropertyChanged);
                }

                // Snapshot of the total at load time, kept so it can be compared with
                // decNewTotalAccount.
                decTotalAccount = listClientAccount.Sum(c => c.decAccount);
            }
            else
            {
                if (listClients == null || listClients.Count == 0)
                {
                    strError = "未找到此编号";
                }
                else if (listClients.Count > 1)
                {
                    strError = "此客户编号有多个人入住";
                }
                objEntityClient = null;
                listClientAccount = null;
                decTotalAccount = 0;
            }

            // Raised on both branches, so bound views refresh on success and clear on failure.
            OnPropertyChanged("objEntityClient");
            OnPropertyChanged("listClientAccount");
            OnPropertyChanged("decTotalAccount");
            OnPropertyChanged("decNewTotalAccount");

            return strError;
        }

        private void c_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "decAccount")
            {
                OnPropertyChanged("decNewTotalAccount");
                OnPropertyChanged("blnOkEnable");
            }
        }


        public int EditClientAccount(int? intChargeSettingID)
        {
            // Single throws if no row or more than one row has this charge setting id, so ids in
            // the list, null included, must be unique.
            ViewClientAccount vObj = listClientAccount.Single(c => c.intChargeSettingID == intChargeSettingID);
            string strSql = string.Empty;

            // An id of 0 marks a row not yet stored, so it is inserted; otherwise the stored row
            // is updated by its id. A null charge setting id is written as a literal SQL null,
            // because formatting null would leave an empty gap in the values.
            if (vObj.intClientAccountID == 0)
            {
                if (intChargeSettingID == null)
                {
                    strSql = string.Format(" Insert tblClientAccount Values({0}, {1},null)", objEntityClient.intClientID, vObj.decAccount);     
                }
                else
                {
                    strSql = string.Format(" Insert tblClientAccount Values({0}, {1},{2})", objEntityClient.intClientID, vObj.decAccount, intChargeSettingID);
                }
            }
            else
            {
                strSql = string.Format(" Update tblClientAccount set decAccount = {0} where intClientAccountID = {1}", vObj.decAccount, vObj.intClientAccountID);
            }

            var result = Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);
            // After an insert, the rows are reloaded to pick up the new id, so a second save
            // updates instead of inserting again. If no match is found, the id stays 0.
            if (vObj.intClientAccountID == 0)
            {
                var objSaved = Gloabal.ApartmentServer.ClientAccount_GetViewClientAccount(objEntityClient.intClientID).FirstOrDefault(c => c.intChargeSettingID == vObj.intChargeSettingID);
                if (objSaved != null)
                    vObj.intClientAccountID = objSaved.intClientAccountID;
            }
            // Whatever SystemSetting_ExeSql returns is passed back unchanged.
            return result;
        }

        public int DeleteClientAccount(int? intChargeSettingID)
        {
            ViewClientAccount vObj = listClientAccount.Single(c => c.intChargeSettingID == intChargeSettingID);
            string strSql = string.Format("Delete tblClientAccount where intClientAccountID = {0}", vObj.intClientAccountID);
            var result = Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);
            // The row is removed locally whatever result value came back, and the observable
            // collection notifies list bindings.
            listClientAccount.Remove(vObj);
            return result;
        }
    }
}
