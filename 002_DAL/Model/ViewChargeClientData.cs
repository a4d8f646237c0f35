/*
 * Carries everything a single charge sends: the batch entity, its detail and prepayment lines, the
 * amounts taken from each account, and the deferred items kept as arrears. The constructor creates
 * every container empty, so callers fill them in place instead of assigning new ones. The two
 * nested wrappers pair a stored entity with links that are not columns of that entity: the arrears
 * row it pays, the relation it came from, and whether it was split. Setters raise PropertyChanged
 * only on a change of value or, for objects and collections, of instance. Clone copies only these
 * references, so a clone shares every list and the dictionary.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// What one charge sends to the server (Client_SaveChargeClientData, Client_SaveAutopayData): the batch, its details and prepayments, the account offsets and the split remainders left owing.
    /// </summary>
    public class ViewChargeClientData : ModelBase
    {
        /// <summary>
        /// All five members are non-null after construction, so code can call Add on them without
        /// checks. No listener exists yet, so these assignments raise nothing.
        /// </summary>
        public ViewChargeClientData() : base()
        {
            objChargeBatch = new EntityChargeBatch();
            listChargeBatchDetail = new List<EntityChargeBatchDetailExt>();
            listChargePrepayDetail = new List<EntityChargePrepayDetailExt>();
            dicAutoPayDetail = new Dictionary<int, decimal>();
            listUnChargeItem = new List<ViewChargeItem>();
        }

        private EntityChargeBatch _objChargeBatch;
        private List<EntityChargeBatchDetailExt> _listChargeBatchDetail;
        private List<EntityChargePrepayDetailExt> _listChargePrepayDetail;
        /// <summary>
        /// Keyed by account id, with one entry per key. Adding the same key twice throws, so
        /// repeated amounts for one account must be summed into one entry.
        /// </summary>
        private Dictionary<int, decimal> _dicAutoPayDetail;
        private List<ViewChargeItem> _listUnChargeItem;

        /// <summary>
        /// 批次
        /// </summary>
        public EntityChargeBatch objChargeBatch
        {
            get { return _objChargeBatch; }
            set
            {
                if (_objChargeBatch != value)
                {
                    _objChargeBatch = value;
                    base.OnPropertyChanged("objChargeBatch");
                }
            }
        }

        /// <summary>
        /// 收费明细
        /// </summary>
        public List<EntityChargeBatchDetailExt> listChargeBatchDetail
        {
            get { return _listChargeBatchDetail; }
            set
            {
                if (_listChargeBatchDetail != value)
                {
                    _listChargeBatchDetail = value;
                    base.OnPropertyChanged("listChargeBatchDetail");
                }
            }
        }

        /// <summary>
        /// 预存明细
        /// </summary>
        public List<EntityChargePrepayDetailExt> listChargePrepayDetail
        {
            get { return _listChargePrepayDetail; }
            set
            {
                if (_listChargePrepayDetail != value)
                {
                    _listChargePrepayDetail = value;
                    base.OnPropertyChanged("listChargePrepayDetail");
                }
            }
        }

        /// <summary>
        /// 冲销: account (intChargeSettingID, -1 unassigned) → amount taken
        /// </summary>
        public Dictionary<int, decimal> dicAutoPayDetail
        {
            get { return _dicAutoPayDetail; }
            set
            {
                // Reference comparison: Add or an indexer write on the held dictionary raises
                // nothing. Only assigning a new dictionary notifies.
                if (_dicAutoPayDetail != value)
                {
                    _dicAutoPayDetail = value;
                    base.OnPropertyChanged("dicAutoPayDetail");
                }
            }
        }

        /// <summary>
        /// unchecked 缓交 items, kept as arrears
        /// </summary>
        public List<ViewChargeItem> listUnChargeItem
        {
            get { return _listUnChargeItem; }
            set
            {
                if (_listUnChargeItem != value)
                {
                    _listUnChargeItem = value;
                    base.OnPropertyChanged("listUnChargeItem");
                }
            }
        }

        /// <summary>
        /// A batch detail with what it settles: the arrears entry and the relation (advanced to the paid date).
        /// </summary>
        public class EntityChargeBatchDetailExt : ModelBase
        {
            /// <summary>
            /// The wrapped detail entity is created empty, so EntityChargeBatchDetail is never null
            /// on a new wrapper.
            /// </summary>
            public EntityChargeBatchDetailExt() : base()
            {
                EntityChargeBatchDetail = new EntityChargeBatchDetail();
            }

            private EntityChargeBatchDetail _EntityChargeBatchDetail;
            /// <summary>
            /// A null link means this line has no such link. For example, a line with no arrears
            /// row to pay leaves intUnChargeID null.
            /// </summary>
            private int? _intUnChargeID;
            private int? _intClientChargeSettingRelationID;
            private bool? _blnSplited;

            public EntityChargeBatchDetail EntityChargeBatchDetail
            {
                get { return _EntityChargeBatchDetail; }
                set
                {
                    if (_EntityChargeBatchDetail != value)
                    {
                        _EntityChargeBatchDetail = value;
                        base.OnPropertyChanged("EntityChargeBatchDetail");
                    }
                }
            }

            /// <summary>
            /// the EntityUnCharge row it pays
            /// </summary>
            public int? intUnChargeID
            {
                get { return _intUnChargeID; }
                set
                {
                    // Nullable comparison treats null as a value: null to null is no change, while
                    // null to 5 or 5 to null raises the event.
                    if (_intUnChargeID != value)
                    {
                        _intUnChargeID = value;
                        base.OnPropertyChanged("intUnChargeID");
                    }
                }
            }

            /// <summary>
            /// the relation it was generated from
            /// </summary>
            public int? intClientChargeSettingRelationID
            {
                get { return _intClientChargeSettingRelationID; }
                set
                {
                    if (_intClientChargeSettingRelationID != value)
                    {
                        _intClientChargeSettingRelationID = value;
                        base.OnPropertyChanged("intClientChargeSettingRelationID");
                    }
                }
            }

            /// <summary>
            /// 是否拆分过
            /// </summary>
            public bool? blnSplited
            {
                get { return _blnSplited; }
                set
                {
                    // There are three states: null, false and true. Changing from null to false
                    // counts as a change and raises blnSplited.
                    if (_blnSplited != value)
                    {
                        _blnSplited = value;
                        base.OnPropertyChanged("blnSplited");
                    }
                }
            }
        }

        /// <summary>
        /// A prepayment with the arrears entry it pays, if any.
        /// </summary>
        public class EntityChargePrepayDetailExt : ModelBase
        {
            /// <summary>
            /// As with the batch detail wrapper, the inner prepayment entity is created here, so it
            /// starts non-null.
            /// </summary>
            public EntityChargePrepayDetailExt() : base()
            {
                EntityChargePrepayDetail = new EntityChargePrepayDetail();
            }

            private EntityChargePrepayDetail _EntityChargePrepayDetail;
            private int? _intUnChargeID;

            public EntityChargePrepayDetail EntityChargePrepayDetail
            {
                get { return _EntityChargePrepayDetail; }
                set
                {
                    if (_EntityChargePrepayDetail != value)
                    {
                        _EntityChargePrepayDetail = value;
                        base.OnPropertyChanged("EntityChargePrepayDetail");
                    }
                }
            }

            /// <summary>
            /// the EntityUnCharge row it pays
            /// </summary>
            public int? intUnChargeID
            {
                // Null means the prepayment pays no arrears row. Assigning null over null raises
                // nothing.
                get { return _intUnChargeID; }
                set
                {
                    if (_intUnChargeID != value)
                    {
                        _intUnChargeID = value;
                        base.OnPropertyChanged("intUnChargeID");
                    }
                }
            }
        }
    }
}
