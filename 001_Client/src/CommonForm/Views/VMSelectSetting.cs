using Client.Autopay.Views;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Client.CommonForm.Views
{
   /// <summary>
   /// Picker state for the charge items of the current apartment; the selected IDs survive a
   /// cancel so Restore can reapply them.
   /// </summary>
   internal class VMSelectSetting : ViewModelBase
    {
        public List<int> listSelectedID;

        public string strDisplaySettingName { get; set; }
        public List<EntityChargeSettingExt> listChargeSetting { get; set; }

        public VMSelectSetting()
            // Every charge setting of the current apartment is offered.
            : this(Gloabal.ListChargeSetting)
        {
        }

        /// <summary>
        /// Offers the given charge settings (VMSelectPeriodSetting passes the periodic ones), all starting unselected.
        /// </summary>
        protected VMSelectSetting(List<EntityChargeSetting> listSetting)
        {
            listSelectedID = new List<int>();

            this.listChargeSetting = listSetting.Select(c => new EntityChargeSettingExt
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
