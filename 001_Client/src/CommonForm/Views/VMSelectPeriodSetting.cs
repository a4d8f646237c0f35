using Model;


namespace Client.CommonForm.Views
{
   /// <summary>
   /// Picker state for the periodic charge items (周期性费用) of the current apartment; the selected
   /// IDs survive a cancel so Restore can reapply them.
   /// </summary>
   internal class VMSelectPeriodSetting : VMSelectSetting
    {
        public VMSelectPeriodSetting()
            // Only periodic charge settings of the current apartment are offered.
            : base(Gloabal.ApartmentServer.ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, Gloabal.intApartmentInfoID))
        {
        }
    }
}
