/*
 * Builds the grouped, checkable list of charge settings for an autopay wizard step. The
 * constructor wraps every setting from Gloabal.ListChargeSetting as unselected and files the
 * wrappers into three fixed groups by intChargeType 1, 2 and 3. SetChecked then restores ticks
 * from a list of IDs. Settings with any other charge type appear in no group and cannot be ticked.
 */
namespace Client.Autopay.Views
{
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class VMAutopayStep3 : ViewModelBase
    {
        /// <summary>
        /// Reset to a new empty list in the constructor; SetChecked reads its own argument, not
        /// this field.
        /// </summary>
        public List<int> listSelectedID = new List<int>();

        /// <summary>
        /// Nothing in this class assigns it, and its setter raises no notification.
        /// </summary>
        private string _strDisplaySettingName;

        private List<EntityChargeSetting> _listChargeSetting;

        private List<ChargeSettingGroup> _listChargesettingGroup;

        public VMAutopayStep3()
        {
            this.listSelectedID = new List<int>();
            // This shares the global list reference rather than copying it, so both point at the
            // same List.
            this.ListChargeSetting = Gloabal.ListChargeSetting;
            // Exactly one wrapper exists per setting, and the groups hold these same objects, so a
            // setting's selection state lives in one place.
            List<EntityChargeSettingExt> allSetting = (from c in this.ListChargeSetting select new EntityChargeSettingExt { EntityChargeSetting = c, IsSelected = false }).ToList<EntityChargeSettingExt>();
            this.ListChargesettingGroup = new List<ChargeSettingGroup>();
            ChargeSettingGroup itemCharge = new ChargeSettingGroup {
                GroupName = "周期性收费项目"
            };
            // For example, settings typed 1, 1 and 3 give group sizes of 2, 0 and 1.
            itemCharge.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(from c in allSetting
                                                                                            where c.EntityChargeSetting.intChargeType == 1
                                                                                            select c);
            this.ListChargesettingGroup.Add(itemCharge);
            ChargeSettingGroup itemTemp = new ChargeSettingGroup {
                GroupName = "临时性收费项目"
            };
            itemTemp.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(from c in allSetting
                                                                                           where c.EntityChargeSetting.intChargeType == 2
                                                                                           select c);
            this.ListChargesettingGroup.Add(itemTemp);
            ChargeSettingGroup itemDeposit = new ChargeSettingGroup {
                GroupName = "押金类收费项目"
            };
            itemDeposit.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(from c in allSetting
                                                                                             where c.EntityChargeSetting.intChargeType == 3
                                                                                             select c);
            this.ListChargesettingGroup.Add(itemDeposit);
        }

        /// <summary>
        /// Overwrites every item rather than only adding ticks. With {5, 9}, setting 5 becomes true
        /// and setting 7 becomes false, even if it was ticked before. Duplicate IDs are harmless,
        /// but a null list throws.
        /// </summary>
        public void SetChecked(List<int> listSelectedID)
        {
            foreach (ChargeSettingGroup group in this.ListChargesettingGroup) {
                foreach (EntityChargeSettingExt item in group.ListChargeSetting) {
                    item.IsSelected = listSelectedID.Contains(item.EntityChargeSetting.intChargeSettingID);
                }
            }
        }

        public string strDisplaySettingName
        {
            get => 
                this._strDisplaySettingName;
            set => 
                this._strDisplaySettingName = value;
        }

        public List<EntityChargeSetting> ListChargeSetting
        {
            get => 
                this._listChargeSetting;
            set => 
                this._listChargeSetting = value;
        }

        public List<ChargeSettingGroup> ListChargesettingGroup
        {
            get => 
                this._listChargesettingGroup;
            set => 
                this._listChargesettingGroup = value;
        }
    }
}
