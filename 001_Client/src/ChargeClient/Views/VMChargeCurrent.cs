/*
 * Holds the state of a charge screen for one client or one outside payer and turns it into a saved
 * charge batch. Refresh loads the client's pending charge items from the apartment server, wraps
 * each as a checked row and hooks its change events. From then on, edits, check boxes, filters and
 * splits recompute the due, charged, received and change totals through property notifications.
 * The decChargeMoney getter also resets the received amount and the change, so the totals stay in
 * step with each read. Save reads the checked rows, the payment options and the change to build
 * one ViewChargeClientData and returns the batch ID the server gives back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Windows.Forms;
using System.Windows;
using Client.PrintTemplateManage;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Client.ChargeClient.Views
{
    public partial class VMChargeCurrent : ViewModelBase
    {
        /// <summary>
        /// Backing value for blnCheckAll; it only records the last value pushed to every row, not
        /// whether all rows are checked now.
        /// </summary>
        private bool _blnCheckAll;
        /// <summary>
        /// Holds 1, 2 or 3, set through blnTicketType_Print, blnTicketType_Hand or
        /// blnTicketType_Invoice; Save copies it into the batch.
        /// </summary>
        public int intTicketType;
        /// <summary>
        /// Replaced as a whole by Refresh, so any handler attached to an earlier collection no
        /// longer sees the rows on screen.
        /// </summary>
        private ObservableCollection<ViewChargeItemExt> _listViewChargeItem;
        /// <summary>
        /// Cache of the last total computed by the decChargeMoney getter; RefreshChangeMoney reads
        /// this field, so it is only current after that getter has run.
        /// </summary>
        public decimal _decChargeMoney;
        public decimal _decGetMoney;
        private decimal _decReturnChange;
        /// <summary>
        /// Amount over the charge that is kept as a prepayment instead of being handed back; Save
        /// turns a positive value into an extra prepay detail.
        /// </summary>
        private decimal _decSaveChange;
        private bool _blnSaveChange;

        /// <summary>
        /// Cleared by Refresh and handed to the server unchanged by Save.
        /// </summary>
        public Dictionary<int, decimal> dicAutopayInfo;
        private string _strExemptMemo;
        private string _strBatchMemo;
        /// <summary>
        /// Kept across Refresh when blnRememberOperateMan is true; when empty, Save uses the login
        /// user's real name.
        /// </summary>
        public string strOperateMan;
        /// <summary>
        /// Kept across Refresh when blnRememberOperateDate is true; only copied into the batch when
        /// it has a value.
        /// </summary>
        public DateTime? dtmOperateDate;
        public string strPrintSn;

        public bool blnRememberOperateMan = false;
        public bool blnRememberOperateDate = false;

        /// <summary>
        /// The list must exist before blnCheckAll is set, because that setter loops over it. Single
        /// throws unless listCashWay has exactly one entry with intValue 1. Setting blnSaveChange
        /// goes through its setter, which also recomputes the change.
        /// </summary>
        public VMChargeCurrent()
        {
            dicAutopayInfo = new Dictionary<int, decimal>();
            listViewChargeItem = new ObservableCollection<ViewChargeItemExt>();
            blnCheckAll = true;
            listCashWay = Gloabal.listCashWay;
            SelectedCashWay = listCashWay.Single(c => c.intValue == 1);
            blnTicketType_Print = true;
            intClientID = null;
            strOuterClientName = "";
            if (Gloabal.blnSaveChange)
            {
                blnSaveChange = true;
            }
        }

        /// <summary>
        /// Attached to every row and to the ViewChargeItem inside it, so editing any field that
        /// feeds the totals refreshes decShouldMoney and decChargeMoney. Reading decChargeMoney in
        /// turn resets the received amount and the change.
        /// </summary>
        public void ViewChargeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "blnChecked" || e.PropertyName == "decExemptMoney" || e.PropertyName == "decLateFee" || e.PropertyName == "decUseAccount" || e.PropertyName == "decMoney")
            {
                OnPropertyChanged("decShouldMoney");
                OnPropertyChanged("decChargeMoney");
            }
        }
        /// <summary>
        /// Looks rows up by intChargeItemID, which Refresh and SplitMoney keep unique; Single
        /// throws if no row has the ID.
        /// </summary>
        public void DeleteChargeItem(int intChargeItemID)
        {
            listViewChargeItem.Remove(listViewChargeItem.Single(c => c.intChargeItemID == intChargeItemID));
        }
        public void ClearChargeItem()
        {
            if (listViewChargeItem != null)
            {
                listViewChargeItem.Clear();
            }
        }
        /// <summary>
        /// Walks the list from the end so RemoveAt does not shift rows that are still to be
        /// checked. Each removal raises CollectionChanged, which refreshes the totals once Refresh
        /// has attached its handler.
        /// </summary>
        public void ShowChargeItemByChargetype(int intChargeType)
        {
            if (listViewChargeItem != null)
            {
                for (int i = listViewChargeItem.Count - 1; i >= 0; i--)
                {
                    if (listViewChargeItem[i].ViewChargeItem.intChargeType != intChargeType)
                    {
                        listViewChargeItem.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// Keeps only rows whose setting ID is in listChargeSetting; a null list throws, and an
        /// empty list removes every row.
        /// </summary>
        public void ShowChargeItemBySettingIDs(List<int> listChargeSetting)
        {
            if (listViewChargeItem != null)
            {
                for (int i = listViewChargeItem.Count - 1; i >= 0; i--)
                {
                    if (listChargeSetting.Contains(listViewChargeItem[i].ViewChargeItem.intChargeSettingID) == false)
                    {
                        listViewChargeItem.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a row when its period starts before the start bound or ends after the end bound.
        /// Rows with no date, and a null bound, never cause a removal.
        /// </summary>
        public void ShowChargeItemByDate(DateTime? dtmStartDate, DateTime? dtmEndDate)
        {
            if (listViewChargeItem != null)
            {
                for (int i = listViewChargeItem.Count - 1; i >= 0; i--)
                {
                    // The bound's time of day is dropped with .Date, so a row starting at midnight
                    // of the bound's day is kept.
                    if (dtmStartDate != null && listViewChargeItem[i].ViewChargeItem.dtmStartDate != null && listViewChargeItem[i].ViewChargeItem.dtmStartDate < dtmStartDate.Value.Date)
                    {
                        listViewChargeItem.RemoveAt(i);
                        continue;
                    }
                    if (dtmEndDate != null && listViewChargeItem[i].ViewChargeItem.dtmEndDate != null && listViewChargeItem[i].ViewChargeItem.dtmEndDate > dtmEndDate.Value.Date)
                    {
                        listViewChargeItem.RemoveAt(i);
                        continue;
                    }
                }
            }
        }

        #region 刷新选项
        /// <summary>
        /// Uses the same permission 39 as EditChargeBatch_Visibility, but does not depend on a
        /// client being selected.
        /// </summary>
        public System.Windows.Visibility HaveEditBatchinfoAuth
        {
            get
            {
                if (Gloabal.HaveAuth(39))
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                { return System.Windows.Visibility.Collapsed; }
            }
        }

        /// <summary>
        /// Resets the screen for a new payer and loads that payer's pending items, then raises
        /// change notifications for every bound value. It returns the error text from the server's
        /// item query, or an empty string when nothing was loaded.
        /// </summary>
        public string Refresh(int? intClientID, string strOuterClientName, DateTime? dtmGenEndDate = null)
        {
            string strError = "";
            dicAutopayInfo.Clear();
            strBatchMemo = "";
            strExemptMemo = "";

            SelectedCashWay = listCashWay.Single(c => c.intValue == 1);
            OnPropertyChanged("SelectedCashWay");

            blnTicketType_Print = true;
            OnPropertyChanged("blnTicketType_Print");

            // The operator and date stay when their remember flags are set, so several payers can
            // be entered with one operator or date. The print serial is always cleared.
            if(blnRememberOperateMan==false)
            {
                strOperateMan = null;
            }
            strPrintSn = null;
            if (blnRememberOperateDate == false)
            {
                dtmOperateDate = null;
            }

            // Set before the list is replaced, so it checks only the rows that are still in the
            // old list; the new rows come in already checked.
            blnCheckAll = true;
            this.intClientID = intClientID;
            this.strOuterClientName = strOuterClientName;
            // Any non-null strOuterClientName, even an empty one, takes this branch, so no items
            // load for an outside payer.
            if (intClientID == null || strOuterClientName != null)
            {
                listViewChargeItem.Clear();
            }
            else
            {
                List<int> listClientIDs = new List<int>() { intClientID.Value };
                listViewClientRelated = Gloabal.ApartmentServer.ClientRelated_GetByClientID(intClientID.Value, Gloabal.intApartmentInfoID, true);

                // A null related list gives a count of 0 and a sum of 0 rather than throwing.
                intRelatedClientCount = listViewClientRelated == null ? 0 : listViewClientRelated.Count();
                decTotalRelatedClientMoney = listViewClientRelated == null ? 0 : listViewClientRelated.Sum(c => c.decShouldMoney);

                // A fixed early start date, so items are not cut off at the start; dtmGenEndDate,
                // which may be null, sets the end.
                DateTime dtmGenStartDate = new DateTime(1900, 1, 1);

                List<ViewChargeItemExt> listViewChargeItemExt = Gloabal.ApartmentServer.GenChargeItem_GetChargeItem(Gloabal.intApartmentInfoID, listClientIDs, dtmGenStartDate, dtmGenEndDate, null, true, out strError).Select(c => new ViewChargeItemExt()
                {
                    ViewChargeItem = c,
                    blnChecked = true,
                }).ToList();
                foreach (var viewChargeItemExt in listViewChargeItemExt)
                {
                    viewChargeItemExt.strChargeType = EnumHelper.GetEnumDescription<ViewChargeItem.EnumChargetype>(viewChargeItemExt.ViewChargeItem.intChargeType);
                }
                // Both the wrapper and the inner item get the handler, because blnChecked and
                // decUseAccount change on the wrapper while the money fields change on the inner
                // item.
                listViewChargeItemExt.ForEach(c => c.ViewChargeItem.PropertyChanged += new PropertyChangedEventHandler(ViewChargeItem_PropertyChanged));
                listViewChargeItemExt.ForEach(c => c.PropertyChanged += new PropertyChangedEventHandler(ViewChargeItem_PropertyChanged));
                listViewChargeItem = EnumHelper.ToObservableCollection(listViewChargeItemExt);

                // IDs follow the list position, starting at 0; DeleteChargeItem and SplitMoney
                // find rows by this ID.
                for (int i = 0; i < listViewChargeItem.Count; i++)
                {
                    listViewChargeItem[i].intChargeItemID = i;
                }

                // Computed after the new list is in place, because decShouldMoney reads
                // listViewChargeItem.
                decTotalRelatedClientAndSelfMoney = decTotalRelatedClientMoney + decShouldMoney;
            }

            // Attached in both branches; in the clear branch the handler goes onto the collection
            // that already exists.
            listViewChargeItem.CollectionChanged += (x, y) =>
            {
                OnPropertyChanged("decShouldMoney");
                OnPropertyChanged("decChargeMoney");
            };
            OnPropertyChanged("listViewClientRelated");
            OnPropertyChanged("intRelatedClientCount");
            OnPropertyChanged("decTotalRelatedClientMoney");
            OnPropertyChanged("RelatedClientVisibility");
            OnPropertyChanged("decTotalRelatedClientAndSelfMoney");
            // The listViewChargeItem setter does not notify, so the view only sees the new
            // collection through this call.
            OnPropertyChanged("listViewChargeItem");
            OnPropertyChanged("decShouldMoney");
            OnPropertyChanged("strBatchMemo");

            OnPropertyChanged("strOperateMan");
            OnPropertyChanged("strPrintSn");

            // Reading decChargeMoney here also recomputes decGetMoney and the change, so those
            // values are reset for the new payer.
            OnPropertyChanged("decChargeMoney");           
            OnPropertyChanged("IsChargeButtonEnable");
            OnPropertyChanged("IsContextMenuVisible");
            OnPropertyChanged("Exempt_Visibility");
            OnPropertyChanged("Additem_Visibility");
            OnPropertyChanged("EditChargeBatch_Visibility");
            OnPropertyChanged("ComputeLateFee_Visibility");
            OnPropertyChanged("Prepay_EndDate_LateFee_UseAccount_Visibility");
            OnPropertyChanged("PrePrint_Visibility");
            return strError;
        }
        #endregion
        #region UI 属性
        public int? intClientID { get; set; }
        public string strOuterClientName { get; set; }
        /// <summary>
        /// The setter pushes the value to every row; each row's change goes through
        /// ViewChargeItem_PropertyChanged, so the totals refresh once per row.
        /// </summary>
        public bool blnCheckAll
        {
            get
            {
                return _blnCheckAll;
            }
            set
            {
                _blnCheckAll = value;
                OnPropertyChanged("blnCheckAll");

                foreach (ViewChargeItemExt viewChargeItemExt in listViewChargeItem)
                {
                    viewChargeItemExt.blnChecked = value;
                }
            }

        }
        public List<EntityTextValueConfig> listCashWay { get; set; }
        public EntityTextValueConfig SelectedCashWay { get; set; }

        /// <summary>
        /// Setting true selects type 1; setting false is ignored, so the three ticket flags act
        /// like one radio group over intTicketType. None of the three setters raises a
        /// notification.
        /// </summary>
        public bool blnTicketType_Print
        {
            get
            {
                return intTicketType == 1;
            }
            set
            {
                if (value == true)
                {
                    intTicketType = 1;
                }
            }
        }
        public bool blnTicketType_Hand
        {
            get
            {
                return intTicketType == 2;
            }
            set
            {
                if (value == true)
                {
                    intTicketType = 2;
                }
            }
        }
        public bool blnTicketType_Invoice
        {
            get
            {
                return intTicketType == 3;
            }
            set
            {
                if (value == true)
                {
                    intTicketType = 3;
                }
            }
        }

        /// <summary>
        /// True when either a client ID or a non-empty outside name is set; several visibility
        /// properties below depend on it.
        /// </summary>
        public bool IsChargeButtonEnable
        {
            get
            {
                if (intClientID != null || string.IsNullOrEmpty(strOuterClientName) == false)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public Visibility IsContextMenuVisible
        {
            get
            {
                if (intClientID != null || string.IsNullOrEmpty(strOuterClientName) == false)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Needs a payer and permission 37; Exempt_Enable applies the same check as a bool.
        /// </summary>
        public Visibility Exempt_Visibility
        {
            get
            {
                if (IsChargeButtonEnable && Gloabal.HaveAuth(37))
                {
                    return Visibility.Visible;
                }
                else
                { return Visibility.Collapsed; }

            }
        }
        public bool Exempt_Enable
        {
            get
            {
                if (IsChargeButtonEnable && Gloabal.HaveAuth(37))
                {
                    return true;
                }
                else
                { return false; }

            }
        }
        public Visibility Additem_Visibility
        {
            get
            {
                if (IsChargeButtonEnable)
                {
                    return Visibility.Visible;
                }
                else
                { return Visibility.Collapsed; }

            }
        }
        public Visibility EditChargeBatch_Visibility
        {
            get
            {
                if (IsChargeButtonEnable && Gloabal.HaveAuth(39))
                {
                    return Visibility.Visible;
                }
                else
                { return Visibility.Collapsed; }

            }
        }
        public Visibility ComputeLateFee_Visibility
        {
            get
            {
                if (IsChargeButtonEnable && Gloabal.HaveAuth(38))
                {
                    return Visibility.Visible;
                }
                else
                { return Visibility.Collapsed; }

            }
        }
        public Visibility PrePrint_Visibility
        {
            get
            {
                if (IsChargeButtonEnable && Gloabal.HaveAuth(85))
                {
                    return Visibility.Visible;
                }
                else
                { return Visibility.Collapsed; }

            }
        }
        public Visibility EditChargeItem_Visibility
        {
            get
            {
                if (Gloabal.HaveAuth(69))
                {
                    return Visibility.Visible;
                }
                else
                { return System.Windows.Visibility.Hidden; }

            }
        }
        /// <summary>
        /// Needs a client ID, so it stays collapsed for an outside payer even when the charge
        /// button is enabled.
        /// </summary>
        public Visibility Prepay_EndDate_LateFee_UseAccount_Visibility
        {
            get
            {
                if (IsChargeButtonEnable && intClientID != null)
                {
                    return Visibility.Visible;
                }
                else
                { return Visibility.Collapsed; }

            }
        }

        public List<ViewClientRelated> listViewClientRelated { get; set; }
        public int intRelatedClientCount { get; set; }
        public decimal decTotalRelatedClientMoney { get; set; }
        public decimal decTotalRelatedClientAndSelfMoney { get; set; }
        /// <summary>
        /// Hidden rather than Collapsed, so the space for the related-client area stays in the
        /// layout.
        /// </summary>
        public Visibility RelatedClientVisibility
        {
            get
            {
                if (listViewClientRelated == null || listViewClientRelated.Count == 0)
                {
                    return System.Windows.Visibility.Hidden;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }
        
        public ObservableCollection<ViewChargeItemExt> listViewChargeItem
        {
            get
            {
                return _listViewChargeItem;
            }
            set
            {
                _listViewChargeItem = value;
            }
        }
        /// <summary>
        /// Due amount over the checked rows only: item money plus late fee. Exemptions and account
        /// use are not subtracted. Two checked rows of 100 + 5 and 50 + 0 give 155.
        /// </summary>
        public decimal decShouldMoney
        {
            get
            {
                return listViewChargeItem.Where(c => c.blnChecked).Sum(c => c.ViewChargeItem.decMoney + c.ViewChargeItem.decLateFee);
            }
        }

        /// <summary>
        /// The getter sums what is to be paid over the checked rows (money + late fee − exemption −
        /// account use), caches it, and as a side effect sets decGetMoney. Each read therefore
        /// overwrites the amount the user entered as received. The setter only stores the value,
        /// and the next read replaces it.
        /// </summary>
        public decimal decChargeMoney
        {
            get
            {
                _decChargeMoney = listViewChargeItem.Where(c => c.blnChecked).Sum(c => (c.ViewChargeItem.decMoney + c.ViewChargeItem.decLateFee - c.ViewChargeItem.decExemptMoney - c.decUseAccount));
                // Rounding up applies only when both the global switch and this screen's flag are
                // on. A charge of 123.40 gives 124 received, and RefreshChangeMoney then puts 0.60
                // into decSaveChange.
                if(Gloabal.blnSaveChange&&_blnSaveChange)
                {
                    // Compares with the integer part to find a fractional amount. For a negative
                    // charge such as −3.5 the cast gives −3, which is larger, so negative amounts
                    // are never rounded.
                    if (_decChargeMoney > (int)_decChargeMoney)
                    {
                        decGetMoney = Math.Ceiling(_decChargeMoney);
                    }
                    else
                    {
                        decGetMoney = _decChargeMoney;
                    }
                    
                }
                else
                {
                    decGetMoney = _decChargeMoney; 
                }
                return _decChargeMoney;
            }
            set
            {
                _decChargeMoney = value;
                
            }
        }
        /// <summary>
        /// Each set recomputes the change from the cached _decChargeMoney.
        /// </summary>
        public decimal decGetMoney
        {
            get
            {
                return _decGetMoney;
            }
            set
            {
                _decGetMoney = value;
                OnPropertyChanged("decGetMoney");               
                RefreshChangeMoney();
            }
        }
        /// <summary>
        /// Puts the whole received-minus-charged difference into exactly one of the two change
        /// values and sets the other to zero. For a charge of 98.5 and 100 received, it gives 1.5
        /// as returned change, or 1.5 as saved change when blnSaveChange is on. An underpayment
        /// gives a negative value.
        /// </summary>
        private void RefreshChangeMoney()
        {
            if (blnSaveChange)
            {
                decReturnChange = (decimal)0.0;
                decSaveChange = _decGetMoney - _decChargeMoney;
            }
            else
            {
                decReturnChange = _decGetMoney - _decChargeMoney;
                decSaveChange = (decimal)0.0;
            }
        }
        public decimal decReturnChange
        {
            get
            {
                return _decReturnChange;
            }
            set
            {
                _decReturnChange = value;
                OnPropertyChanged("decReturnChange");
            }
        }
        public decimal decSaveChange
        {
            get
            {
                return _decSaveChange;
            }
            set
            {
                _decSaveChange = value;
                OnPropertyChanged("decSaveChange");
            }
        }
        /// <summary>
        /// Does not notify on its own; the change values it recomputes raise their own
        /// notifications.
        /// </summary>
        public bool blnSaveChange
        {
            get
            {
                return _blnSaveChange;
            }
            set
            {
                _blnSaveChange = value;
                RefreshChangeMoney();
            }
        }
        public string strExemptMemo
        {
            get
            {
                return _strExemptMemo;
            }
            set
            {
                _strExemptMemo = value;
                OnPropertyChanged("strExemptMemo");
            }
        }
        public string strBatchMemo
        {
            get
            {
                return _strBatchMemo;
            }
            set
            {
                _strBatchMemo = value;
                OnPropertyChanged("strBatchMemo");
            }
        }
        #endregion
        #region 操作
        /// <summary>
        /// The print XML is generated before the PrintXml object is built. Single throws unless
        /// template ID 1 exists exactly once in the global list.
        /// </summary>
        public DialogResult Preview(bool blnMergin)
        {
            GenPrintviewXml(blnMergin);
            EntityPrintTemplateExt entity = Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 1);
            Client.PrintTemplateManage.PrintXml print = new PrintTemplateManage.PrintXml(entity.EntityPrintTemplate.decWidth, entity.EntityPrintTemplate.decHeight, entity.EntityPrintTemplate.decLeft, entity.EntityPrintTemplate.decTop, entity.EntityPrintTemplate.intMergepageCount);

            return print.PreView();
        }

        /// <summary>
        /// Prints without saving a charge, and only after the preview returns OK; an operation log
        /// entry is written before printing.
        /// </summary>
        public void PrintWithoutCharge()
        {
            GenPrintviewXml(true);
            EntityPrintTemplateExt entity = Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 1);
            Client.PrintTemplateManage.PrintXml print = new PrintTemplateManage.PrintXml(entity.EntityPrintTemplate.decWidth, entity.EntityPrintTemplate.decHeight, entity.EntityPrintTemplate.decLeft, entity.EntityPrintTemplate.decTop, entity.EntityPrintTemplate.intMergepageCount);

            if (print.PreView() == DialogResult.OK)
            {
                ViewClientDetail viewClientDetail = null;
                string strHouseCode = string.Empty;
                // Either a client ID or a non-empty outside name is needed, because the payer name
                // is read from viewClientDetail when there is no outside name.
                if (intClientID != null)
                {
                    viewClientDetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(intClientID.Value);
                    strHouseCode = viewClientDetail.HouseDetail.strHouseCode;
                }

                string strChargeObject = null;
                if (string.IsNullOrEmpty(strOuterClientName) == false)
                {
                    strChargeObject = strOuterClientName;
                }
                else
                {
                    strChargeObject = viewClientDetail.ClientDetail.strClientName;
                }

                // Aggregate throws on an empty list, so at least one row must exist. The item list
                // takes distinct setting names from every row, checked or not, while the amount
                // comes from decChargeMoney, which also resets the received amount.
                string strLogMemo = string.Format("客户编号:{0} 姓名:{1} 收费金额:{2} 收费项目:{3}",strHouseCode,strChargeObject, decChargeMoney, listViewChargeItem.Select(c => c.ViewChargeItem.strSettingName).Distinct().Aggregate((a, b) => a += ("," + b)));
                Gloabal.ApartmentServer.OperateLog_InsertOperateLog("预打印", Gloabal.LoginUser.strRealName, strLogMemo,Gloabal.intApartmentInfoID);
                print.Print();
            }
        }

        /// <summary>
        /// The operator falls back to the login user. The operate date and print serial are set
        /// only when given, so the batch keeps its own values otherwise.
        /// </summary>
        public int Save()
        {
            ViewChargeClientData viewChargeClientData = new ViewChargeClientData();
            viewChargeClientData.objChargeBatch.intClientID = intClientID;
            viewChargeClientData.objChargeBatch.strOuterClientName = strOuterClientName;

            if(string.IsNullOrEmpty(strOperateMan)==false)
            {
                viewChargeClientData.objChargeBatch.strOperateMan = strOperateMan;
            }
            else
            {
                viewChargeClientData.objChargeBatch.strOperateMan = Gloabal.LoginUser.strRealName;
            }
            viewChargeClientData.objChargeBatch.intPayWay = SelectedCashWay.intValue;
            viewChargeClientData.objChargeBatch.intTicketType = intTicketType;
            
            viewChargeClientData.objChargeBatch.strChargeExemptMemo = strExemptMemo;
            viewChargeClientData.objChargeBatch.strBatchMemo = strBatchMemo;
            viewChargeClientData.objChargeBatch.intApartmentInfoID = Gloabal.intApartmentInfoID;
            

            if(dtmOperateDate!=null)
            {
                viewChargeClientData.objChargeBatch.dtmOperateDate = dtmOperateDate.Value;
            }
            if(string.IsNullOrEmpty(strPrintSn)==false)
            {
                viewChargeClientData.objChargeBatch.strPrintSn = strPrintSn;
            }

            // Only checked rows are saved as paid. Type 4 rows become prepay details, and every
            // other type becomes a batch detail.
            foreach (ViewChargeItemExt viewChargeItemExt in listViewChargeItem.Where(c => c.blnChecked == true))
            {
                if (viewChargeItemExt.ViewChargeItem.intChargeType == 4)
                {
                    EntityChargePrepayDetail entity = new EntityChargePrepayDetail();
                    // A setting ID of −1 is not copied, so the prepay detail keeps its own value
                    // for that field.
                    if (viewChargeItemExt.ViewChargeItem.intChargeSettingID != -1)
                    {
                        entity.intChargeSettingID = viewChargeItemExt.ViewChargeItem.intChargeSettingID;
                    }
                    // The prepay amount is money minus exemption; late fee and account use are not
                    // applied to type 4 rows.
                    entity.decChargeMoney = viewChargeItemExt.ViewChargeItem.decMoney - viewChargeItemExt.ViewChargeItem.decExemptMoney;
                    entity.decExemptMoney = viewChargeItemExt.ViewChargeItem.decExemptMoney;
                    entity.intChargeStatus = 1;
                    entity.strPrepayExemptMemo = viewChargeItemExt.strPrepayExemptMemo;
                    ViewChargeClientData.EntityChargePrepayDetailExt entityExt = new ViewChargeClientData.EntityChargePrepayDetailExt();
                    entityExt.EntityChargePrepayDetail = entity;
                    entityExt.intUnChargeID = viewChargeItemExt.ViewChargeItem.intUnChargeID;
                    viewChargeClientData.listChargePrepayDetail.Add(entityExt);
                }
                else
                {

                    ViewChargeClientData.EntityChargeBatchDetailExt entityExt = new ViewChargeClientData.EntityChargeBatchDetailExt();
                    entityExt.intUnChargeID = viewChargeItemExt.ViewChargeItem.intUnChargeID;

                    entityExt.EntityChargeBatchDetail.intChargeSettingID = viewChargeItemExt.ViewChargeItem.intChargeSettingID;
                    entityExt.EntityChargeBatchDetail.decUnitPrice = viewChargeItemExt.ViewChargeItem.decUnitPrice;
                    entityExt.EntityChargeBatchDetail.decCount = viewChargeItemExt.ViewChargeItem.decCount;

                    // Uses the same formula as decChargeMoney, so the batch details add up to the
                    // charged total.
                    entityExt.EntityChargeBatchDetail.decChargeMoney = viewChargeItemExt.ViewChargeItem.decMoney + viewChargeItemExt.ViewChargeItem.decLateFee - viewChargeItemExt.ViewChargeItem.decExemptMoney - viewChargeItemExt.decUseAccount;
                    entityExt.EntityChargeBatchDetail.decShouldMoney = viewChargeItemExt.ViewChargeItem.decMoney;
                    entityExt.EntityChargeBatchDetail.decExemptMoney = viewChargeItemExt.ViewChargeItem.decExemptMoney;
                    entityExt.EntityChargeBatchDetail.decUseAccount = viewChargeItemExt.decUseAccount;
                    entityExt.EntityChargeBatchDetail.decLateFee = viewChargeItemExt.ViewChargeItem.decLateFee;
                    entityExt.EntityChargeBatchDetail.dtmStartDate = viewChargeItemExt.ViewChargeItem.dtmStartDate.Value;//这些地方是必须有日期的。
                    entityExt.EntityChargeBatchDetail.dtmEndDate = viewChargeItemExt.ViewChargeItem.dtmEndDate.Value;
                    entityExt.EntityChargeBatchDetail.decStartData = viewChargeItemExt.ViewChargeItem.decStartData;
                    entityExt.EntityChargeBatchDetail.decEndData = viewChargeItemExt.ViewChargeItem.decEndData;
                    entityExt.EntityChargeBatchDetail.intMeterID = viewChargeItemExt.ViewChargeItem.intMeterID;
                    entityExt.EntityChargeBatchDetail.decWaste = viewChargeItemExt.ViewChargeItem.decWaste;
                    entityExt.EntityChargeBatchDetail.decTimes = viewChargeItemExt.ViewChargeItem.decTimes;
                    entityExt.EntityChargeBatchDetail.strMemo = viewChargeItemExt.ViewChargeItem.strMemo;

                    entityExt.EntityChargeBatchDetail.intChargeStatus = 1;
                    entityExt.intClientChargeSettingRelationID = viewChargeItemExt.ViewChargeItem.intClientChargeSettingRelationID;

                    entityExt.blnSplited = viewChargeItemExt.blnSplited;
                    viewChargeClientData.listChargeBatchDetail.Add(entityExt);



                }
            }

            // When the extra money is saved, it is recorded as one more prepay detail with no
            // setting ID or unpaid-item link.
            if (decSaveChange > (decimal)0)
            {
                EntityChargePrepayDetail entity = new EntityChargePrepayDetail();
                entity.decChargeMoney = decSaveChange;
                entity.intChargeStatus = 1;
                ViewChargeClientData.EntityChargePrepayDetailExt entityExt = new ViewChargeClientData.EntityChargePrepayDetailExt();
                entityExt.EntityChargePrepayDetail = entity;
                viewChargeClientData.listChargePrepayDetail.Add(entityExt);
            }
            viewChargeClientData.dicAutoPayDetail = dicAutopayInfo;

            // Unchecked type 5 rows, such as the remainder rows made by SplitMoney, are sent as
            // items that stay unpaid; unchecked rows of other types are not sent.
            viewChargeClientData.listUnChargeItem = listViewChargeItem.Where(c => c.ViewChargeItem.intChargeType == 5 && c.blnChecked == false).Select(c => c.ViewChargeItem).ToList();


            // The server stores the batch and returns its ID, which is passed straight to the
            // caller.
            int intBatchID = Gloabal.ApartmentServer.Client_SaveChargeClientData(viewChargeClientData);
            return intBatchID;
        }
        #endregion

        #region 修改拆分金额
        /// <summary>
        /// Splits one row into a paid part and an unpaid part, and marks both as type 5. Splitting
        /// a 300 row into 200 and 100 leaves the original row at 200, still checked, and adds an
        /// unchecked copy of 100 just above it.
        /// </summary>
        public void SplitMoney(int intChargeItemID, decimal decChargeMoney, decimal decUnChargeMoney)
        {
            ViewChargeItemExt viewChargeItemExt = listViewChargeItem.Single(c=>c.intChargeItemID==intChargeItemID);
            viewChargeItemExt.ViewChargeItem.decMoney = decChargeMoney;
            viewChargeItemExt.ViewChargeItem.intChargeType = 5;
            viewChargeItemExt.strChargeType = EnumHelper.GetEnumDescription<ViewChargeItem.EnumChargetype>(viewChargeItemExt.ViewChargeItem.intChargeType);
            viewChargeItemExt.blnSplited=true;
            ViewChargeItemExt viewChargeItemExt1 = new ViewChargeItemExt();
            // The copy starts from the original after that row's money and type have already been
            // changed, and the next lines overwrite its money, late fee and exemption.
            viewChargeItemExt1.ViewChargeItem = viewChargeItemExt.ViewChargeItem.Clone();
            viewChargeItemExt1.ViewChargeItem.decMoney = decUnChargeMoney;
            // The late fee and exemption stay on the original row only, so they are not counted twice.
            viewChargeItemExt1.ViewChargeItem.decLateFee = 0;
            viewChargeItemExt1.ViewChargeItem.decExemptMoney = 0;
            // Max + 1 keeps IDs unique even after deletions; Max throws on an empty list, but the
            // row being split is always present.
            viewChargeItemExt1.intChargeItemID = listViewChargeItem.Max(c=>c.intChargeItemID)+1;
            viewChargeItemExt1.blnChecked = false;
            viewChargeItemExt1.decUseAccount = (decimal)0;
            viewChargeItemExt1.blnSplited = true;
            viewChargeItemExt1.ViewChargeItem.intChargeType = 5;
            viewChargeItemExt1.strChargeType = EnumHelper.GetEnumDescription<ViewChargeItem.EnumChargetype>(viewChargeItemExt.ViewChargeItem.intChargeType);
            // Hooking the new row lets later edits or check changes on it update the totals, the
            // same as for rows loaded in Refresh.
            viewChargeItemExt1.ViewChargeItem.PropertyChanged += new PropertyChangedEventHandler(ViewChargeItem_PropertyChanged);
            viewChargeItemExt1.PropertyChanged += new PropertyChangedEventHandler(ViewChargeItem_PropertyChanged);
            int intIndex = listViewChargeItem.IndexOf(viewChargeItemExt);

            // Inserting at the original row's index puts the remainder above it. The
            // CollectionChanged handler from Refresh then refreshes the totals.
            listViewChargeItem.Insert(intIndex,viewChargeItemExt1);
        }
        #endregion

    }
}
