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
              .TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.CompanyOrgnization, Gloabal.intApartmentInfoID).ToObservableCollection();

            Gloabal.listCompany = listCompany.ToList();


            OnPropertyChanged("listCompany");
        }

        /// <summary>
        /// The server refuses to delete a company that clients still name and then returns their
        /// count; only a deleted company leaves the list and the cache (Gloabal.listCompany, which the
        /// add-client screen and the client import read).
        /// </summary>
        public string DeleteCompany(int intTextValueID)
        {
            string strResult = Gloabal.ApartmentServer.TextValueConfig_DeleteByTextValueConfigID(intTextValueID);
            if (!string.IsNullOrEmpty(strResult))
            {
                return strResult;
            }

            listCompany.Remove(listCompany.Single(c => c.intTextValueID == intTextValueID));
            Gloabal.listCompany = listCompany.ToList();
            return string.Empty;
        }

        #endregion
    }
}
