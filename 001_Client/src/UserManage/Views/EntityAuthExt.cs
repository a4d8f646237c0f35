using System.Collections.Generic;
using Model;

namespace Client.UserManage.Views
{
    /// <summary>
    /// 权限树节点：one right with its tick, its parent and its children, for the rights trees of the user
    /// dialogs (VUserAdd, VUserEdit, VUsreBatchEdit).
    /// </summary>
    public class EntityAuthExt : ModelBase
    {
        public EntityAuthExt() : base(null, null) { }

        private EntityAuth _EntityAuth;
        private bool _IsSelected;
        private EntityAuthExt _ParentAuth;
        private List<EntityAuthExt> _ChildAuths;

        public EntityAuth EntityAuth
        {
            get { return _EntityAuth; }
            set { _EntityAuth = value; }
        }

        /// <summary>
        /// 权限名称 (shown in the tree)
        /// </summary>
        public string strAuthName
        {
            get { return EntityAuth == null ? null : EntityAuth.strAuthName; }
        }

        /// <summary>
        /// 是否勾选
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                base.OnPropertyChanged("IsSelected");
            }
        }

        public EntityAuthExt ParentAuth
        {
            get { return _ParentAuth; }
            set { _ParentAuth = value; }
        }

        public List<EntityAuthExt> ChildAuths
        {
            get { return _ChildAuths; }
            set { _ChildAuths = value; }
        }
    }
}
