/*
 * Builds the two pickers for the user-rights dialogs: a flat list of compounds and a tree of
 * rights. Both are loaded for Gloabal.LoginUser with nothing ticked. The constructor makes each
 * right with no parent a root in intSortNo order, and AddAuthNode hangs the other rights under
 * those roots by intParentAuthID. GetSelectedListAuthID walks the same tree from the roots, so it
 * only sees nodes that the constructor placed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model;

namespace Client.UserManage.Views
{
    /// <summary>
    /// The compounds and rights offered to give users (VMUserAdd, VMUserBatchEdit): only those the logged-in
    /// user holds, none ticked.
    /// </summary>
    public abstract class VMUserAuthBase : ViewModelBase
    {
        /// <summary>
        /// Both server calls read Gloabal.LoginUser.intUserInfoID, so a user must be logged in
        /// before any derived dialog is built.
        /// </summary>
        protected VMUserAuthBase()
        {
            // 小区
            listApartmentInfo = Gloabal.ApartmentServer.ApartmentInfo_GetAuthedApartmentInfo(Gloabal.LoginUser.intUserInfoID)
                .Select(c => new EntityApartmentInfoExt() { EntityApartmentInfo = c, blnIsChecked = false })
                .ToList();

            // 权限树
            List<EntityAuthExt> listTmp = Gloabal.ApartmentServer.Auth_GetByUserInfoID(Gloabal.LoginUser.intUserInfoID)
                .Select(c => new EntityAuthExt() { EntityAuth = c })
                .ToList();
            ListAuthExt = new ObservableCollection<EntityAuthExt>();
            foreach (EntityAuthExt objAuthExt in listTmp.Where(c => c.EntityAuth.intParentAuthID == null).OrderBy(c => c.EntityAuth.intSortNo))
            {
                ListAuthExt.Add(objAuthExt);
                AddAuthNode(objAuthExt, listTmp);
            }
        }

        /// <summary>
        /// Finds a node's children by scanning the whole flat list each time. For example, A (no
        /// parent), B (parent A) and C (parent B) gives A, then B under A, then C under B. A right
        /// whose parent is not among the loaded rows is never attached.
        /// </summary>
        private void AddAuthNode(EntityAuthExt objParentAuth, List<EntityAuthExt> listTmp)
        {
            // Every placed node, leaf or not, gets a non-null list, which
            // GetSelectedAuthIDRecursive needs when it enumerates the children.
            objParentAuth.ChildAuths = new List<EntityAuthExt>();
            foreach (EntityAuthExt objAuthExt in listTmp
                .Where(c => c.EntityAuth.intParentAuthID == objParentAuth.EntityAuth.intAuthID)
                .OrderBy(c => c.EntityAuth.intSortNo))
            {
                objAuthExt.ParentAuth = objParentAuth;
                objParentAuth.ChildAuths.Add(objAuthExt);
                AddAuthNode(objAuthExt, listTmp);
            }
        }

        /// <summary>
        /// 可选小区
        /// </summary>
        public List<EntityApartmentInfoExt> listApartmentInfo { get; set; }

        /// <summary>
        /// 权限树
        /// </summary>
        public ObservableCollection<EntityAuthExt> ListAuthExt { get; set; }

        /// <summary>
        /// 获得勾选的小区标识列表
        /// </summary>
        protected List<int> GetSelectedListApartmentInfoID()
        {
            return listApartmentInfo.Where(c => c.blnIsChecked).Select(c => c.EntityApartmentInfo.intApartmentInfoID).ToList();
        }

        /// <summary>
        /// 获得选定的项的权限标识列表
        /// </summary>
        public List<int> GetSelectedListAuthID()
        {
            // Parents come before their children. Ticked A with ticked child B, and with unticked
            // child C whose child D is ticked, gives [A, B]; D is dropped because it sits under an
            // unticked node.
            List<int> listAuthID = new List<int>();
            foreach (EntityAuthExt objAuthExt in ListAuthExt.Where(c => c.IsSelected))
            {
                listAuthID.Add(objAuthExt.EntityAuth.intAuthID);
                GetSelectedAuthIDRecursive(objAuthExt, listAuthID);
            }
            return listAuthID;
        }

        private void GetSelectedAuthIDRecursive(EntityAuthExt objParentAuth, List<int> listAuthID)
        {
            foreach (EntityAuthExt objChild in objParentAuth.ChildAuths.Where(c => c.IsSelected))
            {
                listAuthID.Add(objChild.EntityAuth.intAuthID);
                GetSelectedAuthIDRecursive(objChild, listAuthID);
            }
        }
    }
}
