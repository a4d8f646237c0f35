/*
 * View model for picking meter charge settings with checkboxes. It keeps a committed selection in
 * listSelectedID and a summary text apart from the live IsSelected flags. SaveChecked copies the
 * checked items into the committed state. Restore resets the checkboxes from that state, so edits
 * made without saving can be discarded.
 */
using Client.Autopay.Views;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Client.CommonForm.Views
{
   internal class VMSelectMeterSetting: ViewModelBase
    {

        //import list 
        public List<int> listSelectedID;

        //local
        public string strDisplaySettingName { get; set; }
        public List<EntityChargeSettingExt> listChargeSettingExt { get; set; }

        public VMSelectMeterSetting()
        {
            listSelectedID = new List<int>();
            
            // Only the current apartment's meter settings are offered, each starting unchecked.
            List<EntityChargeSetting> listSetting =Gloabal.ApartmentServer.ChargeSetting_GetMeter(Gloabal.intApartmentInfoID);

            this.listChargeSettingExt = listSetting.Select(c => new EntityChargeSettingExt
            {
                EntityChargeSetting = c,
                IsSelected = false
            }).ToList();
        }
       
        //保存选中结果
        public void SaveChecked()
        {
            if (listChargeSettingExt == null)
                return;

            // The committed IDs and display text are rebuilt from scratch, so unchecked items drop
            // out.
            listSelectedID.Clear();
            strDisplaySettingName = "";
            foreach (var item in listChargeSettingExt)
            {
                if (item.IsSelected == true)
                {
                    listSelectedID.Add(item.EntityChargeSetting.intChargeSettingID);
                    // Each name is followed by a space, so picking "Water" and "Power" gives
                    // "Water Power ".
                    strDisplaySettingName = strDisplaySettingName + item.EntityChargeSetting.strChargeName + " ";
                }
            }
            // Only the summary text raises a change notification; listSelectedID is a plain field.
            OnPropertyChanged("strDisplaySettingName");

        }
        //恢复选中
        public void Restore()
        {
            if (listChargeSettingExt == null)
                return;

            foreach (var item in listChargeSettingExt)
            {
                // An item is checked exactly when its ID was in the last saved selection; before
                // any save, all end up unchecked.
                item.IsSelected = listSelectedID.Contains(item.EntityChargeSetting.intChargeSettingID);
            }
        }

    }
}
