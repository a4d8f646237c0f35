using System;

namespace Model
{
    /// <summary>
    /// A client's charge-setting relation with its setting's name and its standard's price, count type and amount (ClientChargeSettingRelation_GetByClientID).
    /// </summary>
    public class EntityClientChargeSettingRelationExt : ModelBase
    {
        public EntityClientChargeSettingRelationExt() : base()
        {
            EntityClientChargeSettingRelation = new EntityClientChargeSettingRelation();
        }

        private EntityClientChargeSettingRelation _EntityClientChargeSettingRelation;
        private string _strChargeName;
        private decimal? _decUnitPrice;
        private int? _intCountType;
        private decimal? _decMoney;

        public EntityClientChargeSettingRelation EntityClientChargeSettingRelation
        {
            get { return _EntityClientChargeSettingRelation; }
            set
            {
                if (_EntityClientChargeSettingRelation != value)
                {
                    _EntityClientChargeSettingRelation = value;
                    base.OnPropertyChanged("EntityClientChargeSettingRelation");
                }
            }
        }

        /// <summary>
        /// 收费项目名称
        /// </summary>
        public string strChargeName
        {
            get { return _strChargeName; }
            set
            {
                if (_strChargeName != value)
                {
                    _strChargeName = value;
                    base.OnPropertyChanged("strChargeName");
                }
            }
        }

        /// <summary>
        /// 单价 of the standard
        /// </summary>
        public decimal? decUnitPrice
        {
            get { return _decUnitPrice; }
            set
            {
                if (_decUnitPrice != value)
                {
                    _decUnitPrice = value;
                    base.OnPropertyChanged("decUnitPrice");
                }
            }
        }

        /// <summary>
        /// 计量方式 of the standard
        /// </summary>
        public int? intCountType
        {
            get { return _intCountType; }
            set
            {
                if (_intCountType != value)
                {
                    _intCountType = value;
                    base.OnPropertyChanged("intCountType");
                }
            }
        }

        /// <summary>
        /// the standard's decMoney, or the relation's own amount in per-client mode
        /// </summary>
        public decimal? decMoney
        {
            get { return _decMoney; }
            set
            {
                if (_decMoney != value)
                {
                    _decMoney = value;
                    base.OnPropertyChanged("decMoney");
                }
            }
        }

        /// <summary>
        /// 复制: a copy with its own copy of EntityClientChargeSettingRelation, so an edit dialog working on it leaves this one unchanged.
        /// </summary>
        public EntityClientChargeSettingRelationExt Clone()
        {
            EntityClientChargeSettingRelationExt copy = ModelBaseExtensions.Clone(this);
            if (EntityClientChargeSettingRelation != null)
            {
                copy.EntityClientChargeSettingRelation = ModelBaseExtensions.Clone(EntityClientChargeSettingRelation);
            }
            return copy;
        }
    }
}
