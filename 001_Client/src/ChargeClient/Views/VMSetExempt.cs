/*
 * Holds the rows of an exemption dialog, one per charge item, and keeps a running total of
 * exempted money. Each row copies its item's amounts. The model listens to every row it builds, so
 * any change to a row's exempt amount raises a change notice for decTotalExempt. That holds
 * whether the amount is typed in or set by ExemptAll, CheckAll or SetDiscount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Model;

namespace Client.ChargeClient.Views
{
    public class VMSetExempt : Model.ModelBase
    {
        public VMSetExempt(List<ViewChargeItemExt> listViewChargeItem)
        {
            listViewSetExempt =
                (from c in listViewChargeItem
                 select new ViewSetExempt
                 {
                     intSetExemptID = c.intChargeItemID,
                     strSettingName = c.ViewChargeItem.strSettingName,
                     decMoney = c.ViewChargeItem.decMoney,
                     decLateFee = c.ViewChargeItem.decLateFee,
                     dtmChargeStartDate = c.ViewChargeItem.dtmStartDate,
                     dtmChargeEndDate = c.ViewChargeItem.dtmEndDate,
                     decExemptMoney = c.ViewChargeItem.decExemptMoney
                 }
                ).ToList();
            foreach (ViewSetExempt objViewSetExempt in listViewSetExempt)
            {
                objViewSetExempt.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(objViewSetExempt_PropertyChanged);
            }
        }

        /// <summary>
        /// Reacts only to decExemptMoney, the one row value that feeds decTotalExempt.
        /// </summary>
        void objViewSetExempt_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "decExemptMoney")
            {
                this.OnPropertyChanged("decTotalExempt");
            }
        }

        private List<ViewSetExempt> _listViewSetExempt;
        /// <summary>
        /// 费用列表
        /// </summary>
        public List<ViewSetExempt> listViewSetExempt
        {
            get { return _listViewSetExempt; }
            set { _listViewSetExempt = value; OnPropertyChanged("listViewSetExempt"); }
        }

        [Required(ErrorMessage = "必须输入优惠原因")]
        public string strExemptMemo { get; set; }

        /// <summary>
        /// 全部免除
        /// </summary>
        /// <param name="blnChecked"></param>
        public void ExemptAll(int intSetExemptID, bool blnChecked)
        {
            // Single needs exactly one row with this ID, so IDs copied from intChargeItemID must
            // be present and unique, or this throws.
            ViewSetExempt objViewChargeItem = listViewSetExempt.Single(c => c.intSetExemptID == intSetExemptID);
            // Checking exempts the whole decChargeMoney, so a row with money 80 and late fee 5
            // gets 85; unchecking resets it to 0.
            if (blnChecked)
                objViewChargeItem.decExemptMoney = objViewChargeItem.decChargeMoney;
            else
                objViewChargeItem.decExemptMoney =  0;
        }

        public void CheckAll(bool blnChecked)
        {
            foreach (int intSetExemptID in listViewSetExempt.Select(c => c.intSetExemptID))
            {
                ExemptAll(intSetExemptID, blnChecked);
            }
        }

        public void SetDiscount(decimal decDiscount)
        {
            foreach (ViewSetExempt objViewChargeItem in listViewSetExempt)
            {
                // The discount is applied to the full charge, late fee included, and rounded to
                // Gloabal.intMoneyDecimal places, away from zero at the midpoint; with two places,
                // 100.05 times 0.5 is 50.025 and becomes 50.03.
                objViewChargeItem.decExemptMoney = Math.Round(objViewChargeItem.decChargeMoney * decDiscount,
                    Gloabal.intMoneyDecimal, MidpointRounding.AwayFromZero);
            }
        }

        public decimal decTotalExempt
        {
            get
            {
                // Returns 0 while no list has been assigned.
                if (listViewSetExempt == null)
                    return 0;
                return listViewSetExempt.Sum(c => c.decExemptMoney);
            }
        }
    }

    public class ViewSetExempt : Model.ModelBase
    {
        private decimal _decExemptMoney;

        public int intSetExemptID { get; set; }
        public string strSettingName { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal decMoney { get; set; }
        /// <summary>
        /// Computed on each read from decMoney and decLateFee; ExemptAll and SetDiscount use it as
        /// the full amount, and decExemptMoney's attribute names it as the upper bound.
        /// </summary>
        public decimal decChargeMoney
        {
            get
            {
                return  decMoney  + decLateFee;
            }
        }

        /// <summary>
        /// 滞纳金
        /// </summary>
        public decimal decLateFee { get; set; }

        public DateTime? dtmChargeStartDate { get; set; }
        public DateTime? dtmChargeEndDate { get; set; }
        [DecimalLessThanEqual("decChargeMoney", ErrorMessage = "优惠金额不能大于欠费金额")]
        public decimal decExemptMoney
        {
            get { return _decExemptMoney; }
            // Raising the notice here is what lets the parent model refresh decTotalExempt.
            set { _decExemptMoney = value; OnPropertyChanged("decExemptMoney"); }
        }
    }
}
