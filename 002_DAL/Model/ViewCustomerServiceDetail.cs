/*
 * Groups a customer-service record into three object-valued parts: the registration view and the
 * handling and review entities. Each part is held by reference behind a setter that notifies the
 * base class only when a different object is assigned.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客服记录详情 (CustomerService_GetViewCustomerServiceDetail): the registration with its handling and review records (each null while absent).
    /// </summary>
    public class ViewCustomerServiceDetail : ModelBase
    {
        public ViewCustomerServiceDetail() { }

        /// <summary>
        /// Holds the ViewCustomerService object itself rather than a copy of its fields, so edits
        /// made through that object show up here without this class raising anything.
        /// </summary>
        private ViewCustomerService _objRegistInfo;
        private EntityDealCustomerService _objEntityDealCustomerService;
        private EntityReviewCustomerService _objEntityReviewCustomerService;

        /// <summary>
        /// 登记信息
        /// </summary>
        public ViewCustomerService objRegistInfo
        {
            get { return _objRegistInfo; }
            set
            {
                // Assigning the object already held is silent. Changes to properties inside the
                // held object are not reported under this property's name.
                if (_objRegistInfo != value)
                {
                    _objRegistInfo = value;
                    base.OnPropertyChanged("objRegistInfo");
                }
            }
        }

        /// <summary>
        /// 处理记录, null = 未处理
        /// </summary>
        public EntityDealCustomerService objEntityDealCustomerService
        {
            get { return _objEntityDealCustomerService; }
            set
            {
                if (_objEntityDealCustomerService != value)
                {
                    _objEntityDealCustomerService = value;
                    base.OnPropertyChanged("objEntityDealCustomerService");
                }
            }
        }

        /// <summary>
        /// 回访记录, null = 未回访
        /// </summary>
        public EntityReviewCustomerService objEntityReviewCustomerService
        {
            get { return _objEntityReviewCustomerService; }
            set
            {
                if (_objEntityReviewCustomerService != value)
                {
                    _objEntityReviewCustomerService = value;
                    base.OnPropertyChanged("objEntityReviewCustomerService");
                }
            }
        }
    }
}
