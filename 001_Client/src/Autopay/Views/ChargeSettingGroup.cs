/*
 * Pairs a display name with an observable collection of wrapped charge settings, which
 * VMAutopayStep3 uses to show settings under named headings.
 */
namespace Client.Autopay.Views
{
    using Model;
    using System.Collections.ObjectModel;

    public class ChargeSettingGroup
    {
        private string _groupName;

        private ObservableCollection<EntityChargeSettingExt> _listChargeSetting;

        public string GroupName
        {
            get => 
                this._groupName;
            set => 
                this._groupName = value;
        }

        /// <summary>
        /// Neither setter raises change notification, so the UI sees later edits only through the
        /// collection's own events.
        /// </summary>
        public ObservableCollection<EntityChargeSettingExt> ListChargeSetting
        {
            get => 
                this._listChargeSetting;
            set => 
                this._listChargeSetting = value;
        }
    }
}
