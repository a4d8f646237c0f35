/*
 * View model for picking several clients from a filtered list. RefreshClientList queries the
 * server with the search properties and wraps each result in an unselected ViewClientExt. It then
 * recomputes the count and account total and raises change notifications so bound views reload.
 * The selection helpers change IsSelected on the wrappers, and each wrapper raises its own
 * notification. The search properties raise nothing, so they take effect only at the next refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Enum;

namespace Client.CommonForm.Views
{
     public class VMSelectManyClients :ViewModelBase
    {
        public VMSelectManyClients()
        {
            ListClient = new List<ViewClientExt>();
        }

        public void RefreshClientList()
        {
            // Each refresh builds new wrappers with IsSelected false, so any earlier selection is
            // lost.
            ListClient = Gloabal.ApartmentServer.Client_GetViewList(Gloabal.intApartmentInfoID,
                SelectedBuildingIDs, strClientName, strHousecode, intFloor, decFloorArea, 
                SelectedBuldingStatusIDs,null,null,null,null,strClientMemo,strCustomText1,
                strCustomText2,null).Select(c=>new ViewClientExt(){ViewClient=c,IsSelected=false}).ToList();
            intTotalClientCount = ListClient.Count();
            // A client with no account value counts as 0; for example 50, null and 20 give 70.
            decTotalAccount = ListClient.Sum(c=>c.ViewClient.decClientAccount??0);
            // The count, total and list are plain auto-properties, so these explicit raises are
            // what update the bindings.
            OnPropertyChanged("intTotalClientCount");
            OnPropertyChanged("decTotalAccount");
            OnPropertyChanged("ListClient");
        }
        public void CheckAllClient(bool blnSelected)
        {
            foreach (var item in ListClient)
            {
                item.IsSelected = blnSelected;
            }
        }

        /// <summary>
        /// Unlike CheckAllClient, this tolerates a null list.
        /// </summary>
        public void CacelSelect()
        {
            if(ListClient!=null)
            {
                ListClient.ForEach(c => c.IsSelected = false);
            }
        }

        /// <summary>
        /// Fills the gap between the first and last selected clients. Selections at positions 2 and
        /// 6 also select 3, 4 and 5, and fewer than two selections change nothing.
        /// </summary>
        public void SelectContinous()
        {
            if (ListClient.Count(c => c.IsSelected) < 2)
            {
                return;
            }
            int? intFirstIndex = ListClient.IndexOf(ListClient.First(c => c.IsSelected));
            int? intLastIndex = ListClient.IndexOf(ListClient.Last(c => c.IsSelected));
            for (int i = (int)intFirstIndex; i <= (int)intLastIndex; i++)
            {
                ListClient[i].IsSelected = true;
            }
        }

        #region 属性
        public List<ViewClientExt> ListClient{get;set;}
        /// <summary>
        /// 总客户数
        /// </summary>
        public int intTotalClientCount { get; set; }
        /// <summary>
        /// 总账款
        /// </summary>
        public decimal decTotalAccount { get; set; }
        #region 搜索的条件
        public List<int> SelectedBuildingIDs { get; set; }
        public string strHousecode { get; set; }
        public string strClientName { get; set; }
        public int? intFloor { get; set; }
        public decimal? decFloorArea { get; set; }
        public List<int> SelectedBuldingStatusIDs { get; set; }
        public string strClientMemo { get; set; }
        public string strCustomText1 { get; set; }
        public string strCustomText2 { get; set; }
        #endregion 
        #endregion
    }

     public class ViewClientExt : ModelBase
     {
         bool _IsSelected;
         public ViewClientExt():base("","")
         {
         }
         public ViewClient ViewClient{get;set;}
         /// <summary>
         /// Every set raises the IsSelected notification, even when the value is unchanged, so
         /// bound views follow the bulk changes made by the helpers above.
         /// </summary>
         public bool IsSelected
         {
             get
             {
                 return _IsSelected;
             }
             set
             {
                 _IsSelected = value;
                 OnPropertyChanged("IsSelected");
             }
         }
     }
}
