/*
 * Builds a numbered, filterable client list for choosing related clients, with clients already in
 * the related list pre-ticked. The constructor stores the related list before calling Refresh, so
 * the first load already shows those ticks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Model;

namespace Client.ClientManage.Views
{
    class VMSelectRelatedClient:ViewModelBase
    {
        /// <summary>
        /// May be null; Refresh then leaves every client unticked.
        /// </summary>
        private List<ViewClientRelated> listClientRelated;

        public VMSelectRelatedClient(int intClientID, List<ViewClientRelated> listClientRelated)
        {
            this.intClientID = intClientID;
            this.listClientRelated = listClientRelated;
            Refresh();
        }

        public  void Refresh()
        {
            // Refetches using the current strClientName and strHouseCode filters, so callers set
            // those properties and then call Refresh again. Sort numbers start at 1, so the third
            // client gets intSortNo 3.
            var listTmp = Gloabal.ApartmentServer.Client_GetSortClient(Gloabal.intApartmentInfoID, strClientName, strHouseCode);
            for (int i = 0; i < listTmp.Count; i++)
            {
                listTmp[i].intSortNo = i + 1;
                if (listClientRelated!=null && listClientRelated.Exists(c => c.intClientID ==listTmp[i].intClientID))
                {
                    listTmp[i].blnSelected =true ;
                }
            }
            listClient = EnumHelper.ToObservableCollection(listTmp);
            // listClient is an auto-property with no change notice of its own, so the view only
            // updates because of this explicit raise.
            OnPropertyChanged("listClient");
        }


        public ObservableCollection<ViewSortClient> listClient
        {
            get;
            set;
        }

        public int intClientID
        {
            get;
            set;
        }

        public string strClientName
        {
            get;
            set;
        }

        public string strHouseCode
        {
            get;
            set;
        }
    }
}
