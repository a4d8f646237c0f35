/*
 * Keeps a checkable copy of the global cash-way list and records which payment ways are selected.
 * Each entry starts unselected. SaveChecked stores the chosen values and a space-separated display
 * text and announces that text, while Restore resets each entry from the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;


namespace Client.CommonForm.Views
{
    public class VMSelectPayway : ViewModelBase
    {
        /// <summary>
        /// Values saved by the last SaveChecked; the list starts empty, so Restore before any save
        /// unchecks every entry.
        /// </summary>
        public List<int> listSelectedPayID;
        public VMSelectPayway()
        {
            listCashWay = Gloabal.listCashWay.Select(c => new EntityTextValueConfigExt { EntityTextValueConfig = c, IsSelected = false }).ToList();
            listSelectedPayID = new List<int>();
        }

        private string _strDisplayPayWayName;
        public string strDisplayPayWayName
        {
            get { return _strDisplayPayWayName; }
            set { _strDisplayPayWayName = value; }
        }

        private List<EntityTextValueConfigExt> _listCashWay;
        public List<EntityTextValueConfigExt> listCashWay
        {
            get { return _listCashWay; }
            set { _listCashWay = value; }
        }

        /// <summary>
        /// With ways X and Y checked, listSelectedPayID holds their intValue entries in list order,
        /// and the display text becomes "X Y " with a trailing space.
        /// </summary>
        public void SaveChecked()
        {
            this.listSelectedPayID.Clear();
            strDisplayPayWayName = "";
            foreach (EntityTextValueConfigExt objCheckBox in this.listCashWay)
            {
                if (objCheckBox.IsSelected)
                {
                    strDisplayPayWayName += objCheckBox.EntityTextValueConfig.strText + " ";
                    this.listSelectedPayID.Add(objCheckBox.EntityTextValueConfig.intValue);
                }
            }
            OnPropertyChanged("strDisplayPayWayName");
        }

        public void Restore()
        {
            foreach (EntityTextValueConfigExt s1 in this.listCashWay)
            {
                // Matching is by intValue, so entries sharing a value are restored together.
                s1.IsSelected = listSelectedPayID.Contains(s1.EntityTextValueConfig.intValue);
            }
        }
    }

    public class EntityTextValueConfigExt : ModelBase
    {
        private bool _IsSelected = false;
        private EntityTextValueConfig _EntityTextValueConfig = null;
        public EntityTextValueConfigExt()
            : base(null, null)
        {
        }

        public EntityTextValueConfig EntityTextValueConfig
        {
            get { return _EntityTextValueConfig; }
            set { _EntityTextValueConfig = value; }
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
