/*
 * Models one charge setting row for adding a charge item. Setting the input count or the unit
 * price recomputes the input money as count × price, rounded to Gloabal.intMoneyDecimal places
 * with midpoint values rounded away from zero, and raises change notifications for the changed
 * property and for decInputMoney. The money can also be typed directly, but a later change to the
 * count or the price overwrites it.
 */
using System;
using Model;

namespace Client.ChargeClient.Views
{
    public class VMAddChargeItem_ViewSettingDetail : ModelBase
    {
        public VMAddChargeItem_ViewSettingDetail()
            : base()
        {
        }

        public int intChargeSettingID { get; set; }
        public string strChargeName { get; set; }
        public int intChargeType { get; set; }
        public decimal? decUnitPrice
        {
            get
            {
                return _decUnitPrice;
            }
            set
            {
                _decUnitPrice = value;
                OnPropertyChanged("decUnitPrice");

                // If either value is null, decInputMoney keeps its previous value and is not
                // cleared.
                if (_decInputCount.HasValue && _decUnitPrice.HasValue)
                {
                    // Example: price 1.255, count 3 and intMoneyDecimal 2 give 3.765, which rounds
                    // to 3.77.
                    decInputMoney = Math.Round(_decInputCount.Value * _decUnitPrice.Value, Gloabal.intMoneyDecimal, MidpointRounding.AwayFromZero);
                    OnPropertyChanged("decInputMoney");
                }
            }
        }
        private decimal? _decUnitPrice;
        public int? intCountType { get; set; }
        public decimal? decCount;
        public decimal? decInputCount
        {
            get
            {
                return _decInputCount;
            }
            set
            {
                _decInputCount = value;
                OnPropertyChanged("decInputCount");

                // Same recomputation as in the decUnitPrice setter, so the edit order of count and
                // price does not matter.
                if (_decInputCount.HasValue && _decUnitPrice.HasValue)
                {
                    decInputMoney = Math.Round(_decInputCount.Value * _decUnitPrice.Value, Gloabal.intMoneyDecimal, MidpointRounding.AwayFromZero);
                    OnPropertyChanged("decInputMoney");
                }
            }
        }
        private decimal? _decInputCount;

        public decimal decMoney { get; set; }

        public decimal? decInputMoney
        {
            get
            {
                return _decInputMoney;
            }
            set
            {
                // A direct set only notifies and does not feed back into the count or the price.
                _decInputMoney = value;
                OnPropertyChanged("decInputMoney");
            }
        }
        private decimal? _decInputMoney;
    }
}
