/*
 * Keeps a total amount split into a charged part and an uncharged part, so that setting either
 * part through its property recomputes the other and raises change notifications for both.
 */
using System.Linq.Expressions;
using Model;
using DAL;

namespace Client.ChargeClient.Views
{
    public class VMSplitMoney : ViewModelBase
    {
        private decimal _decChargeMoney;
        private decimal _decUnChargeMoney;

        public VMSplitMoney(decimal decTotalMoney)
        {
            this.decTotalMoney = decTotalMoney;

            // The whole total starts as charged, and the uncharged field keeps its default of 0.
            _decChargeMoney = decTotalMoney;
        }

        public decimal decTotalMoney { get; set; }

        public decimal decChargeMoney
        {
            get { return _decChargeMoney; }
            set
            {
                _decChargeMoney = value;
                // Keeps charge plus uncharge equal to the total: with a total of 100, setting 30
                // here gives an uncharged 70; the uncharged setter below does the same in reverse.
                _decUnChargeMoney = decTotalMoney - value;
                OnPropertyChanged("decChargeMoney");
                OnPropertyChanged("decUnChargeMoney");
            }
        }

        public decimal decUnChargeMoney
        {
            get { return _decUnChargeMoney; }
            set
            {
                _decUnChargeMoney = value;
                _decChargeMoney = decTotalMoney - value;
                OnPropertyChanged("decChargeMoney");
                OnPropertyChanged("decUnChargeMoney");
            }
        }
    }

}
