/*
 * Builds the edit state for one user: the user record, the apartments the logged-in user holds
 * with check marks on those the edited user already has, and an authorization tree of the
 * logged-in user's own auths with the edited user's auths preselected. AddAuthNode turns the flat
 * auth list into a tree by intParentAuthID, and GetSelectedListAuthID walks that tree back to a
 * flat list of IDs. Save sends the user record, the checked apartment IDs and the selected auth
 * IDs to UserInfo_EditUser and returns its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Model;
using System.Collections.ObjectModel;

namespace Client.UserManage.Views
{
    class VMUserEdit
    {
        public List<int> listEditUserOwnedAuthID;

        public VMUserEdit(int intUserInfoID)
        {
            EditUserInfo = Gloabal.ApartmentServer.UserInfo_GetByUserInfoID(intUserInfoID);

 
            #region vmConstructor 添加小区树型结构

            // The apartment list comes from the logged-in user, not the edited one, so only
            // apartments the editor holds are shown and can be sent by Save.
            listApartmentInfo = Gloabal.ApartmentServer.
                ApartmentInfo_GetAuthedApartmentInfo(Gloabal.LoginUser.intUserInfoID).
                Select(c =>
                       new EntityApartmentInfoExt()
                       {
                           EntityApartmentInfo = c,
                           blnIsChecked = false
                       }).
                 ToList();

            List<int> listEidtUserOwnedApartemntID = Gloabal.ApartmentServer.ApartmentInfo_GetAuthedApartmentInfo(intUserInfoID).Select(c => c.intApartmentInfoID).ToList();
            // An edited user's apartment that is not in the editor's list is not shown, so it is
            // also not in the IDs Save sends.
            listApartmentInfo.ForEach(c => c.blnIsChecked = listEidtUserOwnedApartemntID.Contains(c.EntityApartmentInfo.intApartmentInfoID));
            #endregion
            listEditUserOwnedAuthID = Gloabal.ApartmentServer.Auth_GetByUserInfoID(intUserInfoID).Select(c => c.intAuthID).ToList();
            

            #region 添加权限树型结构
			List<EntityAuth> listSourceUserOwnedAuth = Gloabal.ApartmentServer.Auth_GetByUserInfoID(Gloabal.LoginUser.intUserInfoID);

			List<EntityAuthExt> listTmp = listSourceUserOwnedAuth.Select(c => new EntityAuthExt() { EntityAuth = c }).ToList();
            this.ListAuthExt = new ObservableCollection<EntityAuthExt>();
			// Roots are auths with a null parent, ordered by intSortNo; an auth whose parent is
			// not among the editor's auths is never reached, so it is never shown.
			foreach (var objAuthExt in listTmp.Where(c => c.EntityAuth.intParentAuthID == null).OrderBy(c => c.EntityAuth.intSortNo))
            {
                objAuthExt.IsSelected=listEditUserOwnedAuthID.Contains(objAuthExt.EntityAuth.intAuthID);
                ListAuthExt.Add(objAuthExt);

                AddAuthNode(objAuthExt, listTmp);
            }
            #endregion

        }



		/// <summary>
		/// Each call scans the whole flat list for children, so building costs about one scan per
		/// node; ChildAuths is set even on leaves, so later walks need no null check.
		/// </summary>
		public void AddAuthNode(EntityAuthExt objParentAuth, List<EntityAuthExt> listTmp)
        {
			objParentAuth.ChildAuths = new List<EntityAuthExt>();

			foreach (var objAuthExt in listTmp
				.Where(c => c.EntityAuth.intParentAuthID == objParentAuth.EntityAuth.intAuthID)
				.OrderBy(c => c.EntityAuth.intSortNo))
			{
				objAuthExt.IsSelected = listEditUserOwnedAuthID.Contains(objAuthExt.EntityAuth.intAuthID);
				objAuthExt.ParentAuth = objParentAuth;
				objParentAuth.ChildAuths.Add(objAuthExt);

				AddAuthNode(objAuthExt, listTmp);
 
 
			} 

         
        }

        public int Save()
        {
            List<int> listSelectedAuthID = GetSelectedListAuthID();
            int intReturn = Gloabal.ApartmentServer.UserInfo_EditUser(EditUserInfo,
                                                                     listApartmentInfo.Where(c => c.blnIsChecked == true).Select(c => c.EntityApartmentInfo.intApartmentInfoID).ToList (),
                                                                     listSelectedAuthID);
            return intReturn;
        }

		/// <summary>
		/// 获得选定的项的权限标识列表
		/// </summary>
		/// <returns>权限标识列表</returns>
        public List<int> GetSelectedListAuthID()
        {
			List<int> listTmp = new List<int>();
			// A node's children are visited only when the node itself is selected. For example,
			// root A selected with child B selected, and root C unselected with child D selected,
			// yields A and B only.
			foreach (var objAuthExt in ListAuthExt.Where(c => c.IsSelected==true))
            {
				listTmp.Add(objAuthExt.EntityAuth.intAuthID);
                GetSelectedAuthIDRecursive(objAuthExt, listTmp); 
            }
            return listTmp;
        }

        public string AuthTreeVisibility
        {
            get
            {
                // An intUserInfoID of -1 hides the auth tree; the returned strings are Visibility
                // value names.
                if (EditUserInfo.intUserInfoID==-1)
                {
                    return "Hidden";
                }
                else
                {
                    return "Visible";
                }
            }
        }

        public void GetSelectedAuthIDRecursive(EntityAuthExt objParentEntityAuthExt ,List<int> listAuthID)
        {
            foreach (EntityAuthExt objChild in objParentEntityAuthExt.ChildAuths.Where(c => c.IsSelected == true))
            {
                listAuthID.Add(objChild.EntityAuth.intAuthID);
                GetSelectedAuthIDRecursive(objChild, listAuthID);        
            }            
        }


        EntityUserInfo m_EditUserInfo;
        public EntityUserInfo EditUserInfo
        {
            get { return m_EditUserInfo; }
            set { m_EditUserInfo = value; }
        }

        List<EntityApartmentInfoExt> m_listApartmentInfo;
        public List<EntityApartmentInfoExt> listApartmentInfo
        {
            get { return m_listApartmentInfo; }
            set { m_listApartmentInfo = value; }
        }



        private ObservableCollection<EntityAuthExt> m_ListAuthExt;
        public ObservableCollection<EntityAuthExt> ListAuthExt
        {
            get { return m_ListAuthExt; }
            set { m_ListAuthExt = value; }
        }


    }
}
