using System;
using Model;

namespace Client.ChargeClient.Views
{
    /// <summary>
    /// 预存试算 viewModel: money = unit price × count, the count typed or taken from the client's house areas.
    /// </summary>
    public class VMTryCompute : ViewModelBase
    {
        private decimal? _decUnitPrice;
        private decimal? _decCount;
        private decimal _decMoney;

        public VMTryCompute(int intClientID)
        {
            EntityClient objClient = Gloabal.ApartmentServer.Client_GetByID(intClientID);
            EntityHouse = Gloabal.ApartmentServer.House_GetByID(objClient.intHouseID);
        }

        /// <summary>
        /// 客户的房屋 (the area choices read it)
        /// </summary>
        public EntityHouse EntityHouse { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal? decUnitPrice
        {
            get { return _decUnitPrice; }
            set
            {
                _decUnitPrice = value;
                OnPropertyChanged("decUnitPrice");
                Compute();
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? decCount
        {
            get { return _decCount; }
            set
            {
                _decCount = value;
                OnPropertyChanged("decCount");
                Compute();
            }
        }

        /// <summary>
        /// 金额: recomputed when price or count changes, and may be typed over.
        /// </summary>
        public decimal decMoney
        {
            get { return _decMoney; }
            set
            {
                _decMoney = value;
                OnPropertyChanged("decMoney");
            }
        }

        private void Compute()
        {
            if (_decUnitPrice.HasValue && _decCount.HasValue)
            {
                decMoney = Math.Round(_decUnitPrice.Value * _decCount.Value, Gloabal.intMoneyDecimal, MidpointRounding.AwayFromZero);
            }
        }
    }
}
