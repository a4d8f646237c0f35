/*
 * Holds client filter values and loads the matching client list from the apartment server for the
 * current apartment. Callers set the filter properties and then call RefreshClientList, which
 * replaces ListClient, recounts it and announces both changes. The setters raise no change
 * notifications, so ListClient and intTotalClientCount reach the view only through the calls at
 * the end of RefreshClientList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.CommonForm.Views
{
    /// <summary>
    /// 选择一个客户的界面VModel
    /// </summary>
    class VMSelectOneClient : ViewModelBase
    {
        #region Property

        private List<ViewClient> _ListClient;
        public List<ViewClient> ListClient
        {
            get { return _ListClient; }
            set { _ListClient = value; }
        }

        private int _intTotalClientCount;
        public int intTotalClientCount
        {
            get { return _intTotalClientCount; }
            set { _intTotalClientCount = value; }
        }

        /// <summary>
        /// Passed to the server unchanged. The constructor leaves it null until a caller assigns
        /// it.
        /// </summary>
        private List<int> _SelectedBuildingIDs;
        public List<int> SelectedBuildingIDs
        {
            get { return _SelectedBuildingIDs; }
            set { _SelectedBuildingIDs = value; }
        }

        private string _strHousecode;
        public string strHousecode
        {
            get { return _strHousecode; }
            set { _strHousecode = value; }
        }

        private string _strClientName;
        public string strClientName
        {
            get { return _strClientName; }
            set { _strClientName = value; }
        }

        private int? _intFloor;
        public int? intFloor
        {
            get { return _intFloor; }
            set { _intFloor = value; }
        }

        private decimal? _decFloorArea;
        public decimal? decFloorArea
        {
            get { return _decFloorArea; }
            set { _decFloorArea = value; }
        }

        private string _strClientMemo;
        public string strClientMemo
        {
            get { return _strClientMemo; }
            set { _strClientMemo = value; }
        }

        private string _strCustomText1;
        public string strCustomText1
        {
            get { return _strCustomText1; }
            set { _strCustomText1 = value; }
        }

        private string _strCustomText2;
        public string strCustomText2
        {
            get { return _strCustomText2; }
            set { _strCustomText2 = value; }
        }
        #endregion

        #region Method

        public VMSelectOneClient()
        {
            // Starts as an empty list so a view bound to ListClient has something to bind to
            // before the first refresh.
            ListClient = new List<ViewClient>();
        }

        public void RefreshClientList()
        {
            // Arguments go by position, so their order here must match the server method's
            // parameter list. Null is passed for the remaining positions.
            ListClient = Gloabal.ApartmentServer.Client_GetViewList(
           Gloabal.intApartmentInfoID, SelectedBuildingIDs, strClientName,
           strHousecode, intFloor, decFloorArea, null, null, null, null, null,
           strClientMemo, strCustomText1, strCustomText2, null);

            intTotalClientCount = ListClient.Count();


            OnPropertyChanged("intTotalClientCount");
            OnPropertyChanged("ListClient");
        }
        #endregion

    }
}
