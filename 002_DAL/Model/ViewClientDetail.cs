/*
 * Groups a client, its house and its account lines into one object. Each part is replaced as a
 * whole, and OnPropertyChanged is called when a different object is assigned.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 客户详情 (Client_GetViewClientDetail): the client, its house and its account lines, for display and printing.
    /// </summary>
    public class ViewClientDetail : ModelBase
    {
        public ViewClientDetail() { }

        private EntityClient _ClientDetail;
        private EntityHouse _HouseDetail;
        private List<ViewClientAccount> _listClientAccount;

        /// <summary>
        /// 客户
        /// </summary>
        public EntityClient ClientDetail
        {
            get { return _ClientDetail; }
            set
            {
                // EntityClient is a class, so != here is reference inequality unless that type
                // overloads it. Assigning a different instance with the same data still counts as
                // a change.
                if (_ClientDetail != value)
                {
                    _ClientDetail = value;
                    base.OnPropertyChanged("ClientDetail");
                }
            }
        }

        /// <summary>
        /// 房屋
        /// </summary>
        public EntityHouse HouseDetail
        {
            get { return _HouseDetail; }
            set
            {
                if (_HouseDetail != value)
                {
                    _HouseDetail = value;
                    base.OnPropertyChanged("HouseDetail");
                }
            }
        }

        /// <summary>
        /// 帐户明细 (decAccount per charge setting)
        /// </summary>
        public List<ViewClientAccount> listClientAccount
        {
            get { return _listClientAccount; }
            set
            {
                // List<T> has no equality overload, so only assigning another list notifies.
                // Adding to or removing from the stored list changes nothing here and makes no
                // call.
                if (_listClientAccount != value)
                {
                    _listClientAccount = value;
                    base.OnPropertyChanged("listClientAccount");
                }
            }
        }
    }
}
