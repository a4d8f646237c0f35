/*
 * View model for a multi-select audit status picker over four fixed statuses with IDs 1 to 4.
 * Checkbox state lives on the EntityAuditStatusExt wrappers. SaveChecked copies the checked
 * entries into listSelectedStatusID and a display string, and Restore copies that saved selection
 * back onto the checkboxes, so edits made since the last save can be discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.CommonForm.Views
{
    public class VMSelectAuditStatus : ViewModelBase
    {
        /// <summary>
        /// Holds the IDs of the last saved selection; Restore depends on it, and it stays empty
        /// until SaveChecked runs.
        /// </summary>
        public List<int> listSelectedStatusID;

        public VMSelectAuditStatus()
        {
            listAuditStatus = new List<EntityAuditStatusExt>();
            EntityAuditStatus a = new EntityAuditStatus();
            a.intAuditStatus = 1; a.strAuditName = "未提交";
            listAuditStatus.Add(new EntityAuditStatusExt { EntityAuditStatus = a });
            EntityAuditStatus b = new EntityAuditStatus();
            b.intAuditStatus = 2; b.strAuditName = "已提交";
            listAuditStatus.Add(new EntityAuditStatusExt { EntityAuditStatus = b });
            EntityAuditStatus c = new EntityAuditStatus();
            c.intAuditStatus = 3; c.strAuditName = "审核通过";
            listAuditStatus.Add(new EntityAuditStatusExt { EntityAuditStatus = c });
            EntityAuditStatus d = new EntityAuditStatus();
            d.intAuditStatus = 4; d.strAuditName = "审核不通过";
            listAuditStatus.Add(new EntityAuditStatusExt { EntityAuditStatus = d });
            listSelectedStatusID = new List<int>();
        }

        private string _strDisplayStatusName;
        public string strDisplayStatusName
        {
            get { return _strDisplayStatusName; }
            set { _strDisplayStatusName = value; }
        }

        private List<EntityAuditStatusExt> _listAuditStatus;
        public List<EntityAuditStatusExt> listAuditStatus
        {
            get { return _listAuditStatus; }
            set { _listAuditStatus = value; }
        }

        public void SaveChecked()
        {
            // Both outputs are rebuilt from scratch, so unchecking everything leaves an empty list
            // and empty text. Selecting statuses 1 and 3 gives IDs [1, 3] and their two names
            // joined, each followed by a space.
            listSelectedStatusID.Clear();
            strDisplayStatusName = "";
            foreach (EntityAuditStatusExt e in listAuditStatus)
            {
                if (e.IsSelected)
                {
                    strDisplayStatusName += e.EntityAuditStatus.strAuditName + " ";
                    listSelectedStatusID.Add(e.EntityAuditStatus.intAuditStatus);
                }
            }
            // The property setter raises no notification, so this call is what updates the bound
            // text.
            OnPropertyChanged("strDisplayStatusName");
        }

        public void Restore()
        {
            foreach (EntityAuditStatusExt e in listAuditStatus)
            {
                e.IsSelected = listSelectedStatusID.Contains(e.EntityAuditStatus.intAuditStatus);
            }
        }

    }

    /// <summary>
    /// Pairs an audit status with a selection flag whose setter notifies, so checkboxes bound to
    /// IsSelected follow the changes Restore makes.
    /// </summary>
    public class EntityAuditStatusExt : ModelBase
    {
        private bool _IsSelected;
        private EntityAuditStatus _EntityAuditStatus;
        public EntityAuditStatusExt() : base((string)null, (string)null) { }
        public EntityAuditStatus EntityAuditStatus
        {
            get { return _EntityAuditStatus; }
            set { _EntityAuditStatus = value; }
        }
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
