using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Client.CommonForm.Views;
using Client.Utility;

namespace Client.ClientManage.Views
{
    /// <summary>
    /// 客户资料维护: the building tree of the current apartment and the client list, filtered either by the
    /// building picked in the tree or by the filter bar (buildings, house code, building status, charge setting).
    /// </summary>
    public class VMClientManageMain : ViewModelBase
    {
        public VMClientManageMain()
        {
            ListClient = new List<ViewClientExt>();
            BuildTree();
        }

        #region 属性

        /// <summary>
        /// 客户列表 (rows with a tick box)
        /// </summary>
        public List<ViewClientExt> ListClient { get; set; }

        /// <summary>
        /// The apartment's buildings, flat (Gloabal.ListBuilding)
        /// </summary>
        public List<EntityBuilding> ListBuilding { get; set; }

        /// <summary>
        /// The root nodes of the building tree; each node lists its sub-buildings in ChildBuildings.
        /// </summary>
        public List<EntityBuildingExt> ListBuildingExt { get; set; }

        private EntityBuildingExt _SelectedBuildingExt;
        /// <summary>
        /// The building picked in the tree (null until one is picked). Picking one lists the clients of that
        /// building and its sub-buildings.
        /// </summary>
        public EntityBuildingExt SelectedBuildingExt
        {
            get { return _SelectedBuildingExt; }
            set
            {
                _SelectedBuildingExt = value;
                OnPropertyChanged("SelectedBuildingExt");
                if (value != null)
                {
                    blnHaveBuildingIDFilter = true;
                    RefreshClientList();
                }
            }
        }

        /// <summary>
        /// true: the building comes from the tree (SelectedBuildingExt); false: from the filter bar's picker.
        /// </summary>
        public bool blnHaveBuildingIDFilter { get; set; }

        #region 查询条件
        public List<int> SelectedBuildingIDs { get; set; }
        public string strHouseCode { get; set; }
        public List<int> SelectedBuldingStatusIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        #endregion

        /// <summary>
        /// 客户数
        /// </summary>
        public int intTotalClientCount
        {
            get { return ListClient == null ? 0 : ListClient.Count; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Builds the tree from Gloabal.ListBuilding by intParentBuildingID; the nodes hold the cached entities
        /// themselves, so a renamed building shows its new name without a reload.
        /// </summary>
        private void BuildTree()
        {
            ListBuilding = Gloabal.ListBuilding;
            List<EntityBuildingExt> listAll = ListBuilding.Select(c => new EntityBuildingExt { EntityBuilding = c }).ToList();
            foreach (EntityBuildingExt objNode in listAll)
            {
                objNode.ChildBuildings = listAll.Where(c => c.EntityBuilding.intParentBuildingID == objNode.EntityBuilding.intBuildingID).ToList();
            }
            ListBuildingExt = listAll.Where(c => !c.EntityBuilding.intParentBuildingID.HasValue).ToList();
        }

        /// <summary>
        /// Reloads the buildings from the server (after an add, edit, delete or sort) and rebuilds the tree.
        /// </summary>
        public void RefreshBuilding()
        {
            Gloabal.ListBuilding = Gloabal.ApartmentServer.Building_GetByApartmentInfoID(Gloabal.intApartmentInfoID);
            BuildTree();
            _SelectedBuildingExt = null;
            OnPropertyChanged("ListBuilding");
            OnPropertyChanged("ListBuildingExt");
            OnPropertyChanged("SelectedBuildingExt");
        }

        /// <summary>
        /// 查询客户
        /// </summary>
        public void RefreshClientList()
        {
            List<int> listBuildingID = SelectedBuildingIDs;
            if (blnHaveBuildingIDFilter && SelectedBuildingExt != null)
            {
                listBuildingID = new List<int>();
                AddBuildingID(SelectedBuildingExt, listBuildingID);
            }
            ListClient = Gloabal.ApartmentServer.Client_GetViewList(Gloabal.intApartmentInfoID, listBuildingID, null,
                string.IsNullOrEmpty(strHouseCode) ? null : strHouseCode, null, null, SelectedBuldingStatusIDs, null, null, null, null, null, null, null,
                SelectedSettingIDs).Select(c => new ViewClientExt() { ViewClient = c, IsSelected = false }).ToList();
            OnPropertyChanged("ListClient");
            OnPropertyChanged("intTotalClientCount");
        }

        /// <summary>
        /// The building and, at any depth, its sub-buildings
        /// </summary>
        private void AddBuildingID(EntityBuildingExt objNode, List<int> listBuildingID)
        {
            listBuildingID.Add(objNode.EntityBuilding.intBuildingID);
            if (objNode.ChildBuildings == null) return;
            foreach (EntityBuildingExt objChild in objNode.ChildBuildings)
            {
                AddBuildingID(objChild, listBuildingID);
            }
        }

        /// <summary>
        /// 删除选中的楼宇 (the server deletes its houses, clients and their data with it)
        /// </summary>
        public void DeleteBuilding()
        {
            Gloabal.ApartmentServer.Building_DeleteByID(Gloabal.LoginUser.strRealName, SelectedBuildingExt.EntityBuilding.intBuildingID);
            Gloabal.RefreshHousecode();
            blnHaveBuildingIDFilter = false;
            RefreshClientList();
        }

        /// <summary>
        /// 删除一户 (by house ID)
        /// </summary>
        public void DeleteHouse(int intHouseID)
        {
            Gloabal.ApartmentServer.House_DeleteByID(Gloabal.LoginUser.strRealName, intHouseID);
            Gloabal.RefreshHousecode();
            RefreshClientList();
        }

        /// <summary>
        /// 批量删除勾选的客户 (by house ID)
        /// </summary>
        public void DeleteHouseBatch()
        {
            List<int> listHouseID = ListClient.Where(c => c.IsSelected).Select(c => c.ViewClient.intHouseID).Distinct().ToList();
            Gloabal.ApartmentServer.House_DeleteByHouseIDs(Gloabal.LoginUser.strRealName, listHouseID);
            Gloabal.RefreshHousecode();
            RefreshClientList();
        }

        public void CheckAllClient(bool blnSelected)
        {
            if (ListClient == null) return;
            foreach (var item in ListClient)
            {
                item.IsSelected = blnSelected;
            }
        }

        public void CacelSelect()
        {
            if (ListClient != null)
            {
                ListClient.ForEach(c => c.IsSelected = false);
            }
        }

        /// <summary>
        /// Ticks every row between the first and the last ticked row.
        /// </summary>
        public void SelectContinous()
        {
            if (ListClient == null || ListClient.Count(c => c.IsSelected) < 2)
            {
                return;
            }
            int intFirstIndex = ListClient.IndexOf(ListClient.First(c => c.IsSelected));
            int intLastIndex = ListClient.IndexOf(ListClient.Last(c => c.IsSelected));
            for (int i = intFirstIndex; i <= intLastIndex; i++)
            {
                ListClient[i].IsSelected = true;
            }
        }

        /// <summary>
        /// 导出Excel: the listed clients
        /// </summary>
        public void ExportExcel()
        {
            var dataTable = new DataTable("客户资料");
            dataTable.Columns.Add("楼宇");
            dataTable.Columns.Add("客户编号");
            dataTable.Columns.Add("客户名称");
            dataTable.Columns.Add("楼层");
            dataTable.Columns.Add("联系电话");
            dataTable.Columns.Add("短信号码");
            dataTable.Columns.Add("建筑面积");
            dataTable.Columns.Add("房屋状态");
            dataTable.Columns.Add("收费设置");
            dataTable.Columns.Add("预存款");
            dataTable.Columns.Add("证件号码");
            dataTable.Columns.Add("备注");

            DataRow drTmp;
            foreach (var v in ListClient)
            {
                drTmp = dataTable.NewRow();
                drTmp[0] = v.ViewClient.strBuildingName;
                // The leading apostrophe keeps the code as text, so a code like 007 keeps its zeros.
                drTmp[1] = "'" + v.ViewClient.strHouseCode;
                drTmp[2] = v.ViewClient.strClientName;
                drTmp[3] = v.ViewClient.intFloor;
                drTmp[4] = v.ViewClient.strContactPhone;
                drTmp[5] = string.IsNullOrEmpty(v.ViewClient.strSMPhone) ? "" : "'" + v.ViewClient.strSMPhone;
                drTmp[6] = v.ViewClient.decFloorArea;
                drTmp[7] = v.ViewClient.strBuildingStatus;
                drTmp[8] = v.ViewClient.strCurrentSettingName;
                drTmp[9] = v.ViewClient.decClientAccount;
                drTmp[10] = string.IsNullOrEmpty(v.ViewClient.strIdentity) ? "" : "'" + v.ViewClient.strIdentity;
                drTmp[11] = v.ViewClient.strClientMemo;
                dataTable.Rows.Add(drTmp);
            }

            var objExcel = new ExcelUtility();
            objExcel.SetDataTable(dataTable);
        }

        #endregion
    }
}
