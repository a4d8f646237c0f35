/*
 * Wraps one ViewChargeItem with the choices made for it when charging: whether it is checked, its
 * charge type, prepaid money used, split flag and memo. decThisSum is computed, never stored, from
 * the wrapped item's money, late fee and exemption and from decUseAccount. Change notices for it
 * come from two places: the decUseAccount setter and a handler attached to the wrapped item's
 * PropertyChanged, so a bound total refreshes whichever input is edited.
 */
using Model;
namespace Client.ChargeClient.Views
{
    public class ViewChargeItemExt:ModelBase
    {
        /// <summary>
        /// 在调用的时候最好先赋值
        /// </summary>
      private   bool _blnChecked;
        /// <summary>
        /// 备注
        /// </summary>
       public  string strPrepayExemptMemo;
        /// <summary>
        /// 使用预收款
        /// </summary>
       private decimal _decUseAccount;
       /// <summary>
       /// 收费类型- 月，季，年等
       /// </summary>
       private string _strChargeType;
        /// <summary>
        /// 收费项目
        /// </summary>
       private ViewChargeItem _ViewChargeItem;
       /// <summary>
       /// 收费项目ID ，不区分是月，季，年
       /// </summary>
        private int _intChargeItemID;
        /// <summary>
        /// 是否拆分过
        /// </summary>
       private bool? _blnSplited;
       /// <summary>
       /// 收费项目ID ，不区分是月，季，年
       /// </summary>
        public int intChargeItemID
        {
            get { return _intChargeItemID; }
            set { _intChargeItemID = value; }
        }
      
        /// <summary>
        /// 是否拆分过
        /// </summary>
        public bool? blnSplited
        {
            get { return _blnSplited; }
            set { _blnSplited = value; }
        }
        public ViewChargeItemExt()
            : base()
        {
            // Going through the property setter attaches the change handler from the start, and
            // decThisSum never reads a null item on a new instance.
            ViewChargeItem = new ViewChargeItem();
        }

        /// <summary>
        /// 是否选择生成此费用
        /// </summary>
        public bool blnChecked
        {
            get
            {
                return _blnChecked;
            }
            set
            {
                _blnChecked = value;
                // Raising the event lets a bound checkbox and anything summing checked rows react
                // to the change.
                OnPropertyChanged("blnChecked");
            }
        }
     
        /// <summary>
        /// 使用预收款
        /// </summary>
        public decimal decUseAccount
        {
            get
            {
                return _decUseAccount;
            }
            set
            {
                _decUseAccount = value;
                OnPropertyChanged("decUseAccount");
                // decThisSum has no setter, so it has to be announced here or bound totals would
                // keep the old sum after the prepaid amount changes.
                OnPropertyChanged("decThisSum");
            }
        }
       /// <summary>
        /// 费用计算值=应收费用-减免费用-使用预收款+滞纳金
       /// </summary>
        public decimal decThisSum
        {
            get
            {
                // Example: money 100, late fee 5, exemption 10, prepaid used 20 gives 100 + 5 - 10
                // - 20 = 75; nothing clamps the result, so it goes negative when the deductions
                // exceed the charges.
                return ViewChargeItem.decMoney + ViewChargeItem.decLateFee - ViewChargeItem.decExemptMoney-this._decUseAccount;
            }
        }
        /// <summary>
        /// 收费类型- 月，季，年等
        /// </summary>
        public string strChargeType
        {
            get
            {
                return _strChargeType;
            }
            set
            {
                _strChargeType = value;
                OnPropertyChanged("strChargeType");
            }
        }
       
        /// <summary>
        /// 收费项目
        /// </summary>
        public ViewChargeItem ViewChargeItem
        {
            get
            {
                return _ViewChargeItem;
            }
            set
            {
                _ViewChargeItem = value;
                // Each assigned item gets the handler, so later edits of its amounts refresh
                // decThisSum; assigning null throws NullReferenceException on this line.
                _ViewChargeItem.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewChargeItem_PropertyChanged);
                
            }
        }

        void ViewChargeItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these three properties feed decThisSum, so changes to any other property of the
            // item raise nothing here.
            if (e.PropertyName == "decLateFee" || e.PropertyName == "decExemptMoney" || e.PropertyName == "decMoney")
            {
                OnPropertyChanged("decThisSum");
            }
        }
     
    }
}
