/*
 * View model for the third step of adding an uncharge record, where the user picks one charge
 * setting. The constructor wraps every setting from Gloabal.ListChargeSetting with IsSelected
 * false. It then splits them into three groups by charge type: periodic, temporary and deposit. A
 * setting of any other type appears in no group. intSelectedSettingID turns these per-item flags
 * into one nullable ID in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Collections.ObjectModel;
using Service;
using Client.Autopay.Views;

namespace Client.UnCharge.Views
{
    public class VMAddUnchargeStep3 : ViewModelBase
    {
        public VMAddUnchargeStep3()
        {

            // Select throws if Gloabal.ListChargeSetting is null, because LINQ rejects a null
            // source.
            ListChargeSetting = Gloabal.ListChargeSetting;
            // Each wrapper starts unselected, so intSelectedSettingID reads null until something
            // is selected.
            List<EntityChargeSettingExt> ListChargeSettingExt = this.ListChargeSetting.Select(c => new EntityChargeSettingExt() { EntityChargeSetting = c, IsSelected = false }).ToList();

            ListChargesettingGroup = new List<ChargeSettingGroup>();

            ChargeSettingGroup ZQ = new ChargeSettingGroup() { GroupName = "周期性收费项目" };
            // Each group gets its own ObservableCollection over the shared wrapper objects,
            // filtered on intChargeType.
            ZQ.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(ListChargeSettingExt.Where(c => c.EntityChargeSetting.intChargeType == (int)Model.EntityChargeSetting.EnumChargetype.周期性费用));
            ListChargesettingGroup.Add(ZQ);


            ChargeSettingGroup LS = new ChargeSettingGroup() { GroupName = "临时性收费项目" };
            LS.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(ListChargeSettingExt.Where(c => c.EntityChargeSetting.intChargeType == (int)Model.EntityChargeSetting.EnumChargetype.临时性费用));
            ListChargesettingGroup.Add(LS);

            ChargeSettingGroup YJ = new ChargeSettingGroup() { GroupName = "押金类收费项目" };
            YJ.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(ListChargeSettingExt.Where(c => c.EntityChargeSetting.intChargeType == (int)Model.EntityChargeSetting.EnumChargetype.押金));
            ListChargesettingGroup.Add(YJ);
        }

        /// <summary>
        /// The getter scans groups in the order added (periodic, temporary, deposit) and returns
        /// the first selected item's ID, or null if none is selected. The setter marks only the
        /// first item whose ID equals value and never clears other flags. A null value matches
        /// nothing, since an int compared with null is false. For example, setting 7 while a
        /// periodic item is already selected leaves the getter still returning that periodic ID.
        /// </summary>
        public int? intSelectedSettingID
        {
            get
            {
                foreach (var item in ListChargesettingGroup)
                {
                    foreach (var s in item.ListChargeSetting)
                    {
                        if (s.IsSelected)
                        {
                            return s.EntityChargeSetting.intChargeSettingID;
                        }
                    }
                }
                return null;
            }
            set
            {
                foreach (var item in ListChargesettingGroup)
                {
                    foreach (var s in item.ListChargeSetting)
                    {
                        if (s.EntityChargeSetting.intChargeSettingID == value)
                        {
                            s.IsSelected = true;
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Holds whatever list Gloabal.ListChargeSetting returned when constructed. Replacing it
        /// later does not rebuild the groups.
        /// </summary>
        private List<EntityChargeSetting> _ListChargeSetting;
        public List<EntityChargeSetting> ListChargeSetting
        {
            get { return _ListChargeSetting; }
            set { _ListChargeSetting = value; }
        }

        private List<ChargeSettingGroup> _ListChargesettingGroup;
        public List<ChargeSettingGroup> ListChargesettingGroup
        {
            get { return _ListChargesettingGroup; }
            set { _ListChargesettingGroup = value; }
        }
    }
}
