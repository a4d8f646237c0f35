/*
 * Builds a checkable tree of buildings from the global building list and records which ones are
 * selected. Roots are buildings with no parent ID, and AddBuildingNode attaches children
 * recursively. Each node is subscribed to its own change notifications, so checking or unchecking
 * a node pushes the same state down to every descendant. SaveChecked walks the tree depth first to
 * collect the selected IDs and a space-separated display text. Restore later resets every node
 * from those saved IDs, undoing edits made since the last save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.ComponentModel;

namespace Client.CommonForm.Views
{
    public class VMSelectBuilding : ViewModelBase
    {
        /// <summary>
        /// IDs saved by the last SaveChecked; the list starts empty, so Restore before any save
        /// clears every selection.
        /// </summary>
        public List<int> listSelectedID;
        public VMSelectBuilding()
        {
            ListBuilding = Gloabal.ListBuilding;
            // Every building is wrapped once here and the tree reuses these wrappers, so each node
            // object sits at exactly one place in the tree.
            List<EntityBuildingExt> listAll = ListBuilding.Select(c => new EntityBuildingExt { EntityBuilding = c }).ToList();
            ListBuildingExt = new List<EntityBuildingExt>();
            foreach (EntityBuildingExt objEntityBuilding in listAll.Where(c => !c.EntityBuilding.intParentBuildingID.HasValue))
            {
                ListBuildingExt.Add(objEntityBuilding);
                objEntityBuilding.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(objEntityBuildingExt_PropertyChanged);
                AddBuildingNode(objEntityBuilding, listAll);
            }
            listSelectedID = new List<int>();
        }

        /// <summary>
        /// Runs on any change notification from a node and copies its IsSelected to each child;
        /// setting a child raises that child's own handler too, so deeper nodes are reassigned
        /// again with the same value.
        /// </summary>
        private void objEntityBuildingExt_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            EntityBuildingExt objParent = sender as EntityBuildingExt;
            foreach (EntityBuildingExt c in objParent.ChildBuildings)
            {
                c.IsSelected = objParent.IsSelected;
                 SetChildBuildingSelected(c);
            }
        }

        public void SetChildBuildingSelected(EntityBuildingExt objParentNode)
        {
             
            foreach (EntityBuildingExt c in objParentNode.ChildBuildings)
            {
                c.IsSelected = objParentNode.IsSelected;
                SetChildBuildingSelected(c);
            }
        }


      


        private List<EntityBuilding> _ListBuilding;

        public List<EntityBuilding> ListBuilding
        {
            get { return _ListBuilding; }
            set { _ListBuilding = value; }
        }

        private List<EntityBuildingExt> _ListBuildingExt;
        public List<EntityBuildingExt> ListBuildingExt
        {
            get { return _ListBuildingExt; }
            set { _ListBuildingExt = value; }
        }



        private string _strDisplayBuildingName;
        public string strDisplayBuildingName
        {
            get { return _strDisplayBuildingName; }
            set { _strDisplayBuildingName = value; }
        }

        /// <summary>
        /// Gives the node an empty child list even when it has no children, so every node reached
        /// from a root has a non-null ChildBuildings; buildings whose parent ID matches no building
        /// are never reached and stay out of the tree.
        /// </summary>
        public void AddBuildingNode(EntityBuildingExt objParentBuilding, List<EntityBuildingExt> listTmp)
        {
            objParentBuilding.ChildBuildings = new List<EntityBuildingExt>();
            foreach (EntityBuildingExt objItem in listTmp.Where(c => c.EntityBuilding.intParentBuildingID == objParentBuilding.EntityBuilding.intBuildingID))
            {
                objParentBuilding.ChildBuildings.Add(objItem);

                objItem.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(objEntityBuildingExt_PropertyChanged);
                AddBuildingNode(objItem, listTmp);
            }
        }


        /// <summary>
        /// For root A (checked) with child B (checked) and root C (unchecked), the result is IDs
        /// [A, B] and display text "A B " with a trailing space, in depth-first order.
        /// </summary>
        public void SaveChecked()
        {
            this.listSelectedID.Clear();
            strDisplayBuildingName = "";
            foreach (EntityBuildingExt objCheckBox in this.ListBuildingExt)
            {
                if (objCheckBox.IsSelected)
                {
                    strDisplayBuildingName += objCheckBox.EntityBuilding.strBuildingName + " ";
                    this.listSelectedID.Add(objCheckBox.EntityBuilding.intBuildingID);
                }
                GetSelectedBuilding(objCheckBox);

            }
            // The display-name setter raises no notification, so the change is announced once
            // here, after the walk.
            OnPropertyChanged("strDisplayBuildingName");
        }


        public void GetSelectedBuilding(EntityBuildingExt objParentEntityBuildingExt)
        {
            if (objParentEntityBuildingExt.ChildBuildings == null) return;
            foreach (EntityBuildingExt objCheckBox in objParentEntityBuildingExt.ChildBuildings)
            {
                if (objCheckBox.IsSelected)
                {
                    strDisplayBuildingName += objCheckBox.EntityBuilding.strBuildingName + " ";
                    this.listSelectedID.Add(objCheckBox.EntityBuilding.intBuildingID);
                }
                GetSelectedBuilding(objCheckBox);
            }
        }


        /// <summary>
        /// Setting a parent first cascades its state to its children, then RestoreSelectedBuilding
        /// overwrites each child from the saved IDs, so a child saved with a different state from
        /// its parent still ends up as saved.
        /// </summary>
        public void Restore()
        {
            foreach (EntityBuildingExt s1 in this.ListBuildingExt)
            {
                s1.IsSelected = listSelectedID.Contains(s1.EntityBuilding.intBuildingID);
                RestoreSelectedBuilding(s1);

            }
        }


        public void RestoreSelectedBuilding(EntityBuildingExt objParentEntityBuildingExt)
        {
            if (objParentEntityBuildingExt.ChildBuildings == null) return;
            foreach (EntityBuildingExt s1 in objParentEntityBuildingExt.ChildBuildings)
            {
                s1.IsSelected = listSelectedID.Contains(s1.EntityBuilding.intBuildingID);
                RestoreSelectedBuilding(s1);
            }
        }

    }

    public class EntityBuildingExt : ModelBase
    {
        private bool _IsSelected = false;
        private EntityBuilding _EntityBuilding = null;
        private List<EntityBuildingExt> _ChildBuildings = null;

        public EntityBuildingExt()
            : base(null, null)
        {
        }

        public EntityBuilding EntityBuilding
        {
            get { return _EntityBuilding; }
            set { _EntityBuilding = value; }
        }

        public List<EntityBuildingExt> ChildBuildings
        {
            get { return _ChildBuildings; }
            set { _ChildBuildings = value; }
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
