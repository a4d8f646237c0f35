/*
 * View model for reassigning one client's account balances across charge settings. It loads the
 * entries once, records their sum as the fixed total, and watches each entry so that edits refresh
 * the new total and the OK state. Save sends the edited amounts, keyed by charge setting ID, back
 * through Gloabal.ApartmentServer.
 */
using System.Collections.Generic;
using Model;
using System.Linq;

namespace Client.CommonForm.Views
{
    class VMClientAccountDetail : ViewModelBase
    {
        private int m_intClientID;
        private List<ViewClientAccount> _listClientAccount;
        private decimal _decTotalAccount;

        public VMClientAccountDetail(int intClientID)
        {
            m_intClientID = intClientID;
            listClientAccount = Gloabal.ApartmentServer.ClientAccount_GetViewClientAccount(intClientID);
            listClientAccount.ForEach(c => c.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(c_PropertyChanged));
            // The original sum is kept so that edits can only move money between entries: for 100
            // and 50 the total is 150, and changing them to 120 and 20 gives 140, which disables
            // OK.
            decTotalAccount = listClientAccount.Sum(c => c.decAccount);
        }

        void c_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "decAccount")
            {
                OnPropertyChanged("decNewTotalAccount");
                OnPropertyChanged("blnOkEnable");
            }
        }

        public void Save()
        {
            Dictionary<int, decimal> dicReassigned = new Dictionary<int, decimal>();
            foreach (var v in listClientAccount)
            {
                int key = -1;
                // Entries without a charge setting go under key -1, and Dictionary.Add throws if a
                // key repeats.
                if (v.intChargeSettingID != null) { key = v.intChargeSettingID.Value; }
                dicReassigned.Add(key, v.decAccount);
            }
            Gloabal.ApartmentServer.ClientAccount_Reassign(m_intClientID, dicReassigned);
        }

        public List<ViewClientAccount> listClientAccount
        {
            get { return _listClientAccount; }
            set { _listClientAccount = value; }
        }

        public decimal decTotalAccount
        {
            get { return _decTotalAccount; }
            set { _decTotalAccount = value; }
        }

        public decimal decNewTotalAccount
        {
            get
            {
                if (listClientAccount == null) { return 0; }
                return listClientAccount.Sum(c => c.decAccount);
            }
        }

        public bool blnOkEnable
        {
            get 
            {
                if (Gloabal.HaveAuth(80) == false) { return false; }
                return decNewTotalAccount == decTotalAccount; 
            }
        }


    }
}
