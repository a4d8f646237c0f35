using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Model;

namespace Client.ClientManage.Views
{
    public class VMCompanyList : ViewModelBase
    {
        #region Property

        private ObservableCollection<EntityTextValueConfig> _listCompany;
        public ObservableCollection<EntityTextValueConfig> listCompany
        {
            get { return _listCompany; }
            set { _listCompany = value; }
        }

        #endregion

        #region Method
        /// <summary>
        /// Starts from the cached company list, so the screen opens without a server call.
        /// </summary>
        public VMCompanyList()
        {
            listCompany = Gloabal.listCompany.ToObservableCollection();
        }

        /// <summary>
        /// Reloads from the server and writes the cache back, so other screens see the same list.
        /// </summary>
        public void Refresh()
        {
            listCompany = Gloabal.ApartmentServer
              .TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.Company, Gloabal.intApartmentInfoID).ToObservableCollection();

            Gloabal.listCompany = listCompany.ToList();


            OnPropertyChanged("listCompany");
        }

        /// <summary>
        /// Single throws if the id is not in the list or is there twice; the server delete has
        /// already run by then.
        /// </summary>
        public void DeleteCompany(int intTextValueID)
        {
            Gloabal.ApartmentServer.TextValueConfig_DeleteByTextValueConfigID(intTextValueID);

            listCompany.Remove(listCompany.Single(c => c.intTextValueID == intTextValueID));
        }

        #endregion
    }
}
