using Client.Autopay.Views;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Client.CommonForm.Views
{
   /// <summary>
   /// Picker state for the periodic charge items (周期性费用) of the current apartment; the selected
   /// IDs survive a cancel so Restore can reapply them.
   /// </summary>
   internal class VMSelectPeriodSetting : ViewModelBase
    {
        public List<int> listSelectedID;

        public string strDisplaySettingName { get; set; }
        public List<EntityChargeSettingExt> listChargeSetting { get; set; }

        public VMSelectPeriodSetting()
        {
            listSelectedID = new List<int>();

            // Only periodic charge settings of the current apartment are offered, all starting unselected.
            this.listChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, Gloabal.intApartmentInfoID).Select(c => new EntityChargeSettingExt
            {
                EntityChargeSetting = c,
                IsSelected = false
            }).ToList();
        }

        //保存选中结果
        public void SaveChecked()
        {
            listSelectedID.Clear();
            strDisplaySettingName = "";
            foreach (var item in listChargeSetting)
            {
                if (item.IsSelected)
                {
                    listSelectedID.Add(item.EntityChargeSetting.intChargeSettingID);
                    strDisplaySettingName = strDisplaySettingName + item.EntityChargeSetting.strChargeName + " ";
                }
            }
            OnPropertyChanged("strDisplaySettingName");
        }

        //恢复选中
        public void Restore()
        {
            foreach (var item in listChargeSetting)
            {
                item.IsSelected = listSelectedID.Contains(item.EntityChargeSetting.intChargeSettingID);
            }
        }
    }
}
