/*
 * Computes per-item late fees for a set of arrears and exposes them for binding. The constructor
 * receives the arrears list. Setting SelectedSetting filters that list down to the items belonging
 * to the chosen setting and builds one ViewComputeLateFee row per item. It then fills each row's
 * late-fee begin date, overdue day count and rounded fee from that setting and the current clock.
 * The total is always summed from the current rows. ClearLateeFee zeroes the fee amounts
 * afterwards and relies on SelectedSetting having already been assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Runtime.Serialization;


namespace Client.ChargeClient.Views
{
    /// <summary>
    /// 户滞纳金试算
    /// </summary>
    public class VMComputeLatefee : ViewModelBase
    {
        private List<ViewChargeItemExt> _listViewChargeItem;//欠费明细
        /// <summary>
        /// Loaded once on first read of listChargeSetting and cached. It is never reset, even if
        /// listViewChargeItem is replaced later.
        /// </summary>
        private IEnumerable<EntityChargeSetting> _listChargeSetting;//欠费设置
        private List<ViewComputeLateFee> _listLateFee;//欠费滞纳金
        private EntityChargeSetting _SelectedSetting;//选择的缴费设置



        #region 构造函数
        public VMComputeLatefee(List<ViewChargeItemExt> listViewChargeItem)
        {
            this.listViewChargeItem = listViewChargeItem;
        }
        #endregion


        #region 属性

        /// <summary>
        /// 欠费明细
        /// </summary>
        public List<ViewChargeItemExt> listViewChargeItem
        {
            get { return _listViewChargeItem; }
            set { _listViewChargeItem = value; }
        }

        /// <summary>
        /// 政策性费用
        /// </summary>
        public IEnumerable<EntityChargeSetting> listChargeSetting
        {
            get
            {
                // The query passes each distinct setting name found in listViewChargeItem, so that
                // list must be set before the first read. Later reads return the cached result
                // without calling the server again.
                if (_listChargeSetting == null)
                {
                    //按缴费设置显示滞纳金
                    _listChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetBySettingNames(Gloabal.intApartmentInfoID, listViewChargeItem.Select(c => c.ViewChargeItem.strSettingName).Distinct().ToList());
                }

                return _listChargeSetting;
            }
        }

        /// <summary>
        /// 所有欠费计算的滞纳金
        /// </summary>
        public List<ViewComputeLateFee> listLateFee
        {
            get { return _listLateFee; }
            set
            {
                _listLateFee = value;
                OnPropertyChanged("listLateFee");
            }
        }

        /// <summary>
        /// 缴费总滞纳金
        /// </summary>
        public decimal decTotalLateFee
        {
            get
            {
                // Before any setting is selected there are no rows, so the total reads as zero
                // instead of summing a null list.
                if (listLateFee == null)
                {
                    return 0.0M;
                }
                else
                {
                    return listLateFee.Sum(c => c.decLatefeeMoney);
                }

            }

        }

        /// <summary>
        /// 选择的缴费设置
        /// </summary>
        public EntityChargeSetting SelectedSetting
        {
            get { return _SelectedSetting; }
            set
            {
                // The value must not be null, because the filter below reads value.strChargeName.
                // Each matching item must also have both start and end dates, because .Value is
                // read on them.
                _SelectedSetting = value;

                // The filter matches the item's setting name against the setting's strChargeName.
                // Every rebuild creates fresh rows, which discards any earlier calculation or
                // clearing. The field is assigned directly, so no change notification fires here.
                _listLateFee = listViewChargeItem.Where(c => c.ViewChargeItem.strSettingName == value.strChargeName).Select(c => new ViewComputeLateFee()
                {
                    intID = c.intChargeItemID,
                    decMoney = c.ViewChargeItem.decMoney,
                    dtmChargeStartDate = c.ViewChargeItem.dtmStartDate.Value,
                    dtmChargeEndDate = c.ViewChargeItem.dtmEndDate.Value,
                    decRate = this.SelectedSetting.decLateFeeRate,
                    intClientChargeSettingRelationID = c.ViewChargeItem.intClientChargeSettingRelationID,
                }).ToList();






                //计算每个缴费项的滞纳金

                foreach (var item in _listLateFee)
                {
                    //如果不记录滞纳金

                    if (!SelectedSetting.blnEnableLateFee) { continue; }//下一项
                    //确定滞纳金开始时间
                    if (SelectedSetting.blnChargeFromEndDate)
                    {
                        // The begin date is the charge end date plus the grace days; for example,
                        // an end date of March 31 with 15 grace days gives April 15.
                        item.dtmLateFeeBeginDate = item.dtmChargeEndDate.AddDays(SelectedSetting.intLateFeeBeginDays);
                    }
                    else
                    {
                        item.dtmLateFeeBeginDate = item.dtmChargeStartDate.AddDays(SelectedSetting.intLateFeeBeginDays);
                    }

                    // A begin date still in the future means the item is not yet overdue.
                    if (item.dtmLateFeeBeginDate.Value <= DateTime.Now)
                    {
                        TimeSpan ts = DateTime.Now - item.dtmLateFeeBeginDate.Value;
                        // The cast truncates fractional days, so 9.7 elapsed days counts as 9.
                        item.intLatefeeDays = (int)ts.TotalDays;
                        // The fee is days × daily rate × amount. For example, 10 days at a rate of
                        // 0.0005 on 1000 gives 5. The result is rounded to Gloabal.intMoneyDecimal
                        // places, with halves rounded away from zero.
                        item.decLatefeeMoney = Math.Round(item.intLatefeeDays * SelectedSetting.decLateFeeRate * item.decMoney, Gloabal.intMoneyDecimal, MidpointRounding.AwayFromZero);

                    }
                    else
                    {
                        item.intLatefeeDays = 0;
                        item.decLatefeeMoney = 0;
                    }

                }

                // The list and total notifications are raised by hand because the rows were
                // written to the backing field, and decTotalLateFee has no setter that could raise
                // its own notification.
                OnPropertyChanged("SelectedSetting");
                OnPropertyChanged("listLateFee");
                OnPropertyChanged("decTotalLateFee");

            }
        }

        #endregion

        /// <summary>
        /// 清空滞纳金
        /// </summary>
        public void ClearLateeFee()
        {
            // This only zeroes the fee amounts; day counts and begin dates stay as calculated.
            // listLateFee must be non-null, which means a setting must have been selected first.
            listLateFee.ForEach(c => c.decLatefeeMoney = 0);
            OnPropertyChanged("decTotalLateFee");
        }


    }


    /// <summary>
    /// 缴费滞纳金计算明细
    /// </summary>
    public class ViewComputeLateFee : ModelBase
    {
        private int _intID;
        private int? _intClientChargeSettingRelationID;
        private decimal _decMoney;
        private DateTime _dtmChargeStartDate;
        private DateTime _dtmChargeEndDate;
        private DateTime? _dtmLateFeeBeginDate;
        private int _intLatefeeDays;
        private decimal _decRate;
        private decimal _decLatefeeMoney;


        /// <summary>
        /// Passes null for both base constructor arguments; the rows are built in memory by
        /// VMComputeLatefee.
        /// </summary>
        public ViewComputeLateFee()
            : base(null, null)
        {
        }

        /// <summary>
        /// 客户端计算滞纳金的缴费的缴费明细
        /// </summary>
        public int intID
        {
            get { return _intID; }
            set { _intID = value; }
        }

        /// <summary>
        /// 客户端计算滞纳金的客户缴费关联设置ID
        /// </summary>
        [DataMember]
        public int? intClientChargeSettingRelationID
        {
            get { return _intClientChargeSettingRelationID; }
            set
            {
                // Unlike the other setters in this class, this one raises a notification only when
                // the value actually changes.
                if (_intClientChargeSettingRelationID != value)
                {
                    _intClientChargeSettingRelationID = value;
                    this.OnPropertyChanged("intClientChargeSettingRelationID");
                }
            }
        }

        /// <summary>
        /// 收费金额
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

        /// <summary>
        /// 计算滞纳金开始日
        /// </summary>
        public DateTime dtmChargeStartDate
        {
            get { return _dtmChargeStartDate; }
            set
            {
                _dtmChargeStartDate = value;
                OnPropertyChanged("dtmChargeStartDate");
            }
        }

        /// <summary>
        /// 计算滞纳金截止日
        /// </summary>
        public DateTime dtmChargeEndDate
        {
            get { return _dtmChargeEndDate; }
            set
            {
                _dtmChargeEndDate = value;
                OnPropertyChanged("dtmChargeEndDate");
            }
        }

        /// <summary>
        /// 滞纳金起始日
        /// </summary>
        public DateTime? dtmLateFeeBeginDate
        {
            // Stays null for rows whose setting has late fees disabled.
            get { return _dtmLateFeeBeginDate; }
            set
            {
                _dtmLateFeeBeginDate = value;
                OnPropertyChanged("dtmLateFeeBeginDate");
            }
        }

        /// <summary>
        /// 滞纳天数
        /// </summary>
        public int intLatefeeDays
        {
            get { return _intLatefeeDays; }
            set
            {
                _intLatefeeDays = value;
                OnPropertyChanged("intLatefeeDays");
            }
        }

        /// <summary>
        /// 滞纳金费率
        /// </summary>
        public decimal decRate
        {
            get { return _decRate; }
            set
            {
                _decRate = value;
                OnPropertyChanged("decRate");
            }
        }

        /// <summary>
        /// 漳纳金金额
        /// </summary>
        public decimal decLatefeeMoney
        {
            get { return _decLatefeeMoney; }
            set
            {
                _decLatefeeMoney = value;
                OnPropertyChanged("decLatefeeMoney");
            }
        }
    }
}
