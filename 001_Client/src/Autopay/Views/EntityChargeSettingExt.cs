/*
 * Wraps an EntityChargeSetting with a selection flag. Only IsSelected raises OnPropertyChanged, so
 * bound checkboxes update when code sets it.
 */
namespace Client.Autopay.Views
{
    using Model;

    public class EntityChargeSettingExt : ModelBase
    {
        private bool _IsSelected;
        private Model.EntityChargeSetting _entityChargeSetting;

        public EntityChargeSettingExt() : base(null, null)
        {
        }

        public Model.EntityChargeSetting EntityChargeSetting
        {
            get => 
                this._entityChargeSetting;
            // Raises no notification, so swapping the wrapped entity after binding is not
            // reflected.
            set => 
                this._entityChargeSetting = value;
        }

        public bool IsSelected
        {
            get => 
                this._IsSelected;
            set
            {
                this._IsSelected = value;
                base.OnPropertyChanged("IsSelected");
            }
        }
    }
}
