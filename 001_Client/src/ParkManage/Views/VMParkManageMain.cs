/*
 * A view model for the parking-space management screen. It loads the apartment's parking areas
 * from Gloabal.ApartmentServer and links them into a tree of EntityParkAreaExt nodes. It also
 * lists the spaces of the selected area as ViewParkUserExt rows, each with a check flag. Assigning
 * SelectedParkAreaExt reloads the rows through RefreshParkInfo, which applies the text and status
 * filter properties. Delete methods call the server first and then remove the matching rows
 * locally, resetting intTotalParkCount to the row count. ExportExcel copies the current rows into
 * a DataTable and hands it to ExcelUtility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Client.Utility;
using System.Data;
using Model;
using System.Windows;

namespace Client.ParkManage.Views
{
    class VMParkManageMain : ViewModelBase
    {
        /// <summary>
        /// When true, RefreshParkInfo limits the query to the selected area's ID, and when false it
        /// passes null for the area. RefreshArea and the SelectedParkAreaExt setter both set it to
        /// true.
        /// </summary>
        public bool blnHaveAreaIDFilter = false;

        private EntityParkAreaExt _SelectedParkAreaExt;

        public VMParkManageMain()
        {
            listParkStatus = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ParkInfoStatus);
            // Adds a blank-text entry with value -1 at the top of the status list, and
            // RefreshParkInfo turns -1 into a null status.
            EntityTextValueConfig objAll = new EntityTextValueConfig();
            objAll.strText = "";
            objAll.intValue = -1;
            listParkStatus.Insert(0, objAll);

            // Building the tree also selects the first root area, which runs the first space
            // query.
            RefreshArea();
        }



        public void RefreshArea()
        {
            blnHaveAreaIDFilter = true;
            ListParkArea = Gloabal.ApartmentServer.ParkArea_GetParkAreaByApartmentInfoID(Gloabal.intApartmentInfoID);

            // Each area is wrapped once, so the root list and the child lists share the same node
            // objects.
            List<EntityParkAreaExt> listTmp = (from c in ListParkArea select new EntityParkAreaExt { EntityParkArea = c }).ToList();

            ListParkAreaExt = new ObservableCollection<EntityParkAreaExt>();

            // Roots are areas without a parent ID. For example, A (no parent), B (parent A) and C
            // (parent B) give A as the only root, with B under A and C under B. An area whose
            // parent is not among the loaded areas is reached from no root.
            foreach (EntityParkAreaExt ParentArea in listTmp.Where(c => !c.EntityParkArea.intParentAreaID.HasValue))
            {
                ListParkAreaExt.Add(ParentArea);
                AddParkAreaNode(ParentArea, listTmp);
            }

            if (ListParkAreaExt.Count > 0)
            {
                // Assigning the property runs its setter, which reloads the space list, and
                // IsSelected then marks the node itself.
                SelectedParkAreaExt = ListParkAreaExt[0];
                SelectedParkAreaExt.IsSelected = true;
            }
            else
            {
                // Assigning null still runs the setter, so RefreshParkInfo empties the space list
                // and resets the count to 0.
                SelectedParkAreaExt = null;
            }

            // ListParkAreaExt is an auto-property, so the binding only sees the new collection
            // through this explicit notification.
            OnPropertyChanged("ListParkAreaExt");
        }

        /// <summary>
        /// 递归添加子节点
        /// </summary>
        public void AddParkAreaNode(EntityParkAreaExt objParentArea, List<EntityParkAreaExt> listTmp)
        {
            // The child list is rebuilt on every call, and nodes are matched by comparing their
            // parent ID with this node's area ID.
            objParentArea.ChildParkAreas = new List<EntityParkAreaExt>();
            foreach (var c in listTmp.Where(c => c.EntityParkArea.intParentAreaID == objParentArea.EntityParkArea.intParkAreaID))
            {
                objParentArea.ChildParkAreas.Add(c);
                AddParkAreaNode(c, listTmp);
            }
        }


        public void DeleteParkInfoBatch()
        {
            // IDs of all checked rows go to the server in one call before any local row is
            // removed.
            List<int> listSelectID = ListViewParkUserExt.Where(c => c.IsSelected).Select(c => c.ViewParkUser.intParkInfoID).ToList();
            Gloabal.ApartmentServer.ParkInfo_DeleteByParkInfoIDs(listSelectID);

            // Walks backwards so that RemoveAt does not shift rows that have not been visited yet.
            for (int i = ListViewParkUserExt.Count - 1; i >= 0; i--)
            {
                if (ListViewParkUserExt[i].IsSelected)
                {
                    ListViewParkUserExt.RemoveAt(i);
                }
            }
            intTotalParkCount = ListViewParkUserExt.Count;
            OnPropertyChanged("intTotalParkCount");
        }





        public List<EntityParkArea> ListParkArea { get; set; }

        public ObservableCollection<EntityParkAreaExt> ListParkAreaExt { get; set; }

        public bool ParkAreaEditDeleteEnable
        {
            get
            {
                // Area edit and delete are enabled only while an area is selected.
                return (_SelectedParkAreaExt != null);
            }
        }

        #region 权限
        public Visibility DeleteParkAreaVisible
        {
            get
            {
                // Each permission property returns Visible when Gloabal.HaveAuth grants its code,
                // and otherwise returns Collapsed so the control takes no layout space.
                if (Gloabal.HaveAuth(92))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility DeleteParkInfoVisible
        {
            get
            {
                if (Gloabal.HaveAuth(93))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility EditParkInfoVisible
        {
            get
            {
                if (Gloabal.HaveAuth(98))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility AddParkInfoVisible
        {
            get
            {
                if (Gloabal.HaveAuth(99))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility EditParkAreaVisible
        {
            get
            {
                if (Gloabal.HaveAuth(100))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }


        public Visibility AddParkAreaVisible
        {
            get
            {
                if (Gloabal.HaveAuth(101))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        #endregion


        public ObservableCollection<ViewParkUserExt> ListViewParkUserExt { get; set; }

        public EntityParkAreaExt SelectedParkAreaExt
        {
            get
            {
                return _SelectedParkAreaExt;
            }
            set
            {
                _SelectedParkAreaExt = value;
                // Picking an area turns area filtering back on before the reload.
                blnHaveAreaIDFilter = true;
                // The reload runs before ParkAreaEditDeleteEnable is raised, so the list and the
                // button state change together.
                RefreshParkInfo();
                OnPropertyChanged("ParkAreaEditDeleteEnable");
            }
        }


        public string strParkCode { get; set; }

        public string strHousecode { get; set; }

        public string strCarOwnerName { get; set; }

        public string strCarMemo { get; set; }

        public int? intParkStatus { get; set; }

        public string strCarLicence { get; set; }

        public List<EntityTextValueConfig> listParkStatus { get; set; }

        public int intTotalParkCount { get; set; }

        public void RefreshParkInfo()
        {
            UiServices.SetBusyState();

            if (SelectedParkAreaExt == null)
            {
                // With no area selected the space list is emptied and the count reset to 0.
                ListViewParkUserExt = new ObservableCollection<ViewParkUserExt>();
                intTotalParkCount = 0;
            }
            else
            {
                int? intParkAreaID = null;
                // For example, with blnHaveAreaIDFilter false, intParkAreaID stays null and no
                // area filter is sent to the server.
                if (blnHaveAreaIDFilter)
                {
                    intParkAreaID = SelectedParkAreaExt.EntityParkArea.intParkAreaID;
                }

                var intStatus = this.intParkStatus;
                // Maps the -1 "all" entry added in the constructor to a null status, so the server
                // applies no status filter.
                if (this.intParkStatus == -1)
                {
                    intStatus = null;
                }

                var listViewParkUser = Gloabal.ApartmentServer.ParkUser_GetViewParkUserList(Gloabal.intApartmentInfoID, intParkAreaID, strParkCode, strHousecode,
                    strCarOwnerName, strCarMemo, intStatus, strCarLicence);

                // The collection is replaced rather than cleared, and every row starts unchecked.
                ListViewParkUserExt = (from x in listViewParkUser select new ViewParkUserExt { ViewParkUser = x, IsSelected = false }).ToObservableCollection();
                intTotalParkCount = ListViewParkUserExt.Count();
            }
            // Both notifications are raised after either branch, because the two properties are
            // plain auto-properties.
            OnPropertyChanged("intTotalParkCount");
            OnPropertyChanged("ListViewParkUserExt");
        }

        public void DeleteArea()
        {
            // Sends the selected area's ID with the logged-in user's real name.
            // SelectedParkAreaExt must not be null, and this method does not reload the tree.
            Gloabal.ApartmentServer.ParkArea_DeleteByID(Gloabal.LoginUser.strRealName, SelectedParkAreaExt.EntityParkArea.intParkAreaID);
        }

        public void DeleteParkInfo(int intParkInfoID)
        {
            Gloabal.ApartmentServer.ParkInfo_DeleteByParkInfoID(intParkInfoID);
            // Single throws unless exactly one row has this space ID. The server delete has
            // already been sent by then.
            ListViewParkUserExt.Remove(ListViewParkUserExt.Single(c => c.ViewParkUser.intParkInfoID == intParkInfoID));
            intTotalParkCount = ListViewParkUserExt.Count;
            OnPropertyChanged("intTotalParkCount");
        }

        /// <summary>
        /// 取消选择
        /// </summary>
        public void CacelSelect()
        {
            // When the list is null there is nothing to uncheck.
            if (ListViewParkUserExt != null)
            {
                foreach (var v in ListViewParkUserExt)
                {
                    v.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// 连续选择
        /// </summary>
        public void SelectContinous()
        {
            // At least two checked rows are needed to define a range.
            if (ListViewParkUserExt == null || ListViewParkUserExt.Count(c => c.IsSelected) < 2)
            {
                return;
            }

            // Every row between the first and last checked rows becomes checked. For example, with
            // rows 2 and 5 checked, rows 2, 3, 4 and 5 end up checked.
            var intStart = ListViewParkUserExt.IndexOf(ListViewParkUserExt.First(c => c.IsSelected));
            var intEnd = ListViewParkUserExt.IndexOf(ListViewParkUserExt.Last(c => c.IsSelected));
            for (var i = intStart; i <= intEnd; i++)
            {
                ListViewParkUserExt[i].IsSelected = true;
            }
        }


        public void ExportExcel()
        {

            var dataTable = new DataTable("车位列表");
            // These column names are also the keys used by SetField below, so the two must match
            // exactly.
            dataTable.Columns.Add("区域");
            dataTable.Columns.Add("车位号");
            dataTable.Columns.Add("状态");
            dataTable.Columns.Add("车牌号");
            dataTable.Columns.Add("客户编号");
            dataTable.Columns.Add("车主姓名");
            dataTable.Columns.Add("联系电话");
            dataTable.Columns.Add("开始时间");
            dataTable.Columns.Add("到期时间");
            dataTable.Columns.Add("车辆信息");
            dataTable.Columns.Add("车主备注");
            dataTable.Columns.Add("车位备注");

            DataRow drTmp;
            foreach (var v in ListViewParkUserExt)
            {
                drTmp = dataTable.NewRow();
                drTmp.SetField("区域", v.ViewParkUser.strAreaName);
                // The leading apostrophe makes spreadsheets read the value as text, so a code such
                // as 007 keeps its zeros.
                drTmp.SetField("车位号", "'" + v.ViewParkUser.strParkCode);
                drTmp.SetField("状态", v.ViewParkUser.strParkStatus);
                drTmp.SetField("车牌号", v.ViewParkUser.strCarLicence);
                // An empty house code stays blank instead of becoming a lone apostrophe.
                drTmp.SetField("客户编号", string.IsNullOrEmpty(v.ViewParkUser.strHouseCode) ? "" : ("'" + v.ViewParkUser.strHouseCode));
                drTmp.SetField("车主姓名", v.ViewParkUser.strCarOwnerName);
                drTmp.SetField("联系电话", v.ViewParkUser.strContactPhone);
                // Dates are written as yyyy-MM-dd, and a missing date becomes an empty cell.
                drTmp.SetField("开始时间", !v.ViewParkUser.dtmBeginDate.HasValue ? "" : v.ViewParkUser.dtmBeginDate.Value.ToString("yyyy-MM-dd"));
                drTmp.SetField("到期时间", !v.ViewParkUser.dtmEndDate.HasValue ? "" : v.ViewParkUser.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                drTmp.SetField("车辆信息", v.ViewParkUser.strCarInfo);
                drTmp.SetField("车主备注", v.ViewParkUser.strCarMemo);
                drTmp.SetField("车位备注", v.ViewParkUser.strParkMemo);
                dataTable.Rows.Add(drTmp);
            }

            var objLoadDialog = new ExcelUtility(null, null, true);
            objLoadDialog.SetDataTable(dataTable, null);
        }

        /// <summary>
        /// 用于全选和取消全选
        /// </summary>
        public void CheckAllPark(bool blnSelected)
        {
            // Checks or unchecks every row, and ListViewParkUserExt must not be null.
            foreach (ViewParkUserExt c in ListViewParkUserExt)
            {
                c.IsSelected = blnSelected;
            }
        }
    }



    /// <summary>
    /// A row wrapper whose IsSelected setter raises a change notification on every assignment, so
    /// bound checkboxes follow changes made in code, such as by CheckAllPark and SelectContinous.
    /// </summary>
    public class ViewParkUserExt : ModelBase
    {
        private bool _IsSelected = false;
        public ViewParkUserExt() : base("", "") { }

        public ViewParkUser ViewParkUser { get; set; }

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

    /// <summary>
    /// A tree node that holds an area and its children. Its IsSelected setter only stores the value
    /// and raises no notification.
    /// </summary>
    public class EntityParkAreaExt
    {
        private bool _IsSelected = false;

        public EntityParkArea EntityParkArea { get; set; }

        public List<EntityParkAreaExt> ChildParkAreas { get; set; }

        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
            }
        }
    }
}
