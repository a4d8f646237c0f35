/*
 * Loads the apartment's charge settings, sorts them into three tree groups by charge type, and
 * keeps the standards list in step with whichever setting is selected. The SelectedChargeSetting
 * setter reloads the standards through RefreshChargeSettingDetail, so clearing the selection in
 * RefreshChargeSetting also empties the standards list and drops the selected standard. The delete
 * and move methods call the server and then refresh the list they changed, which clears the
 * matching selection. Two one-way converters turn a standard's decMoney and count type into
 * display text; for decMoney, -1, -2 and -3 mark a money mode rather than an amount.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Client.Autopay.Views;
using Model;

namespace Client.ChargeSettingManage.Views
{
    /// <summary>
    /// description：收费设置主界面 viewModel: the settings of the apartment grouped by charge type in a tree, and the
    /// standards (收费标准) of the selected setting.
    /// </summary>
    public class VMChargeSettingMain : ViewModelBase
    {
        /// <summary>
        /// Backing fields. Only the two selection properties and IsSelectedChargeSetting raise
        /// change notifications in their setters; the two list properties rely on the refresh
        /// methods to raise them.
        /// </summary>
        private List<EntityChargeSetting> _ListChargeSetting;
        private List<ChargeSettingGroup> _ListChargesettingGroup;
        private EntityChargeSettingExt _SelectedChargeSetting;
        private bool _IsSelectedChargeSetting;
        private List<EntityChargeSettingDetail> _ListSettingDetail;
        private EntityChargeSettingDetail _SelectedSettingDetail;

        /// <summary>
        /// 构造函数
        /// </summary>
        public VMChargeSettingMain()
        {
            // Building the tree here also sets an empty standards list, not null, because clearing
            // the selection runs the SelectedChargeSetting setter.
            RefreshChargeSetting();
        }

        /// <summary>
        /// Reloads the settings and rebuilds the tree; the global list follows, because the other screens read it.
        /// The selection is cleared.
        /// </summary>
        public void RefreshChargeSetting()
        {
            ListChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetList(Gloabal.intApartmentInfoID);
            // The global list is given the same list object, so the other screens see exactly what
            // this tree was built from.
            Gloabal.ListChargeSetting = ListChargeSetting;

            // New wrappers are made on every refresh, so no tree selection state carries over from
            // the previous load.
            List<EntityChargeSettingExt> listSettingExt = ListChargeSetting.Select(c => new EntityChargeSettingExt() { EntityChargeSetting = c, IsSelected = false }).ToList();
            List<ChargeSettingGroup> listGroup = new List<ChargeSettingGroup>();
            // Exactly three groups are always built, even when one is empty; a setting whose
            // intChargeType matches none of the three enum values shows in no group.
            listGroup.Add(new ChargeSettingGroup()
            {
                GroupName = "周期性收费项目",
                ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(listSettingExt.Where(c => c.EntityChargeSetting.intChargeType == (int)EntityChargeSetting.EnumChargetype.周期性费用))
            });
            listGroup.Add(new ChargeSettingGroup()
            {
                GroupName = "临时性收费项目",
                ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(listSettingExt.Where(c => c.EntityChargeSetting.intChargeType == (int)EntityChargeSetting.EnumChargetype.临时性费用))
            });
            listGroup.Add(new ChargeSettingGroup()
            {
                GroupName = "押金类收费项目",
                ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(listSettingExt.Where(c => c.EntityChargeSetting.intChargeType == (int)EntityChargeSetting.EnumChargetype.押金))
            });
            ListChargesettingGroup = listGroup;

            // Going through the setter reloads the standards (to an empty list) and clears
            // SelectedSettingDetail as a side effect.
            SelectedChargeSetting = null;
            IsSelectedChargeSetting = false;
            // Raised only after both lists are assigned, because their own setters do not notify.
            OnPropertyChanged("ListChargeSetting");
            OnPropertyChanged("ListChargesettingGroup");
        }

        /// <summary>
        /// Reloads the standards of the selected setting (none without a selection).
        /// </summary>
        public void RefreshChargeSettingDetail()
        {
            // With no selection the grid gets an empty list rather than null.
            if (SelectedChargeSetting == null)
            {
                ListSettingDetail = new List<EntityChargeSettingDetail>();
            }
            else
            {
                ListSettingDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByChargeSettingID(SelectedChargeSetting.EntityChargeSetting.intChargeSettingID);
            }
            // The previously selected standard is not an element of the newly loaded list, so the
            // selection is reset.
            SelectedSettingDetail = null;
            OnPropertyChanged("ListSettingDetail");
        }

        /// <summary>
        /// 删除选中的收费项目 (the server also deletes its standards and its charged and uncharged data)
        /// </summary>
        public void DeleteSelectedChargeSetting()
        {
            if (SelectedChargeSetting == null)
            {
                return;
            }
            // The refresh afterwards rebuilds the whole tree and clears both selections.
            Gloabal.ApartmentServer.ChargeSetting_DeleteByID(Gloabal.LoginUser.strRealName, SelectedChargeSetting.EntityChargeSetting.intChargeSettingID);
            RefreshChargeSetting();
        }

        /// <summary>
        /// 删除收费标准
        /// </summary>
        public void DeleteSettingDetail(int intChargeSettingDetailID)
        {
            // Works from the given id and does not check SelectedSettingDetail; the selected
            // setting stays and only its standards reload.
            Gloabal.ApartmentServer.ChargeSettingDetail_DeleteByID(Gloabal.LoginUser.strRealName, intChargeSettingDetailID);
            RefreshChargeSettingDetail();
        }

        /// <summary>
        /// 把选中的收费标准移动到另一个收费项目 (of the same charge type; the menu offers only those)
        /// </summary>
        public void MoveToChargeSetting(int intChargeSettingID)
        {
            if (SelectedSettingDetail == null)
            {
                return;
            }
            // The target id is not checked here. After the reload the moved standard no longer
            // appears under the current setting.
            Gloabal.ApartmentServer.ChargeSettingDetail_SetChargeSettingID(SelectedSettingDetail.intChargeSettingDetailID, intChargeSettingID);
            RefreshChargeSettingDetail();
        }

        /// <summary>
        /// 收费项目列表
        /// </summary>
        public List<EntityChargeSetting> ListChargeSetting
        {
            get { return _ListChargeSetting; }
            set { _ListChargeSetting = value; }
        }

        /// <summary>
        /// 按收费类型分组的收费项目 (the tree)
        /// </summary>
        public List<ChargeSettingGroup> ListChargesettingGroup
        {
            get { return _ListChargesettingGroup; }
            set { _ListChargesettingGroup = value; }
        }

        /// <summary>
        /// 选中的收费项目; setting it reloads the standards.
        /// </summary>
        public EntityChargeSettingExt SelectedChargeSetting
        {
            get { return _SelectedChargeSetting; }
            set
            {
                _SelectedChargeSetting = value;
                OnPropertyChanged("SelectedChargeSetting");
                // Notifies first, then reloads from the server, even when the same value is set
                // again.
                RefreshChargeSettingDetail();
            }
        }

        /// <summary>
        /// Whether the tree's selection is a setting (enables the setting links)
        /// </summary>
        public bool IsSelectedChargeSetting
        {
            // RefreshChargeSetting resets it to false; nothing in this class sets it true.
            get { return _IsSelectedChargeSetting; }
            set
            {
                _IsSelectedChargeSetting = value;
                OnPropertyChanged("IsSelectedChargeSetting");
            }
        }

        /// <summary>
        /// 收费标准列表
        /// </summary>
        public List<EntityChargeSettingDetail> ListSettingDetail
        {
            get { return _ListSettingDetail; }
            set { _ListSettingDetail = value; }
        }

        /// <summary>
        /// 选中的收费标准
        /// </summary>
        public EntityChargeSettingDetail SelectedSettingDetail
        {
            get { return _SelectedSettingDetail; }
            set
            {
                _SelectedSettingDetail = value;
                OnPropertyChanged("SelectedSettingDetail");
            }
        }
    }

    /// <summary>
    /// 收费标准的金额方式: decMoney -1 标准(单价×数量), -2 自定义公式, -3 按客户, otherwise the specified amount.
    /// </summary>
    public class ConvertSettingDetailMoney : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Example: -2 gives "自定义公式"; 12.50 gives "指定金额 12.5", because G29 drops trailing zeros
            // of a decimal.
            decimal decMoney = System.Convert.ToDecimal(value);
            if (decMoney == -1)
            {
                return "标准金额";
            }
            if (decMoney == -2)
            {
                return "自定义公式";
            }
            if (decMoney == -3)
            {
                return "按客户";
            }
            return "指定金额 " + decMoney.ToString("G29");
        }

        /// <summary>
        /// Display only; a bound edit back through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// 计量方式的名称 (Gloabal.GetCountTypePair); empty for none.
    /// </summary>
    public class ConvertCountType : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            int intCountType = System.Convert.ToInt32(value);
            // An id not in the pair list yields null, since FirstOrDefault on strings returns
            // null. The pair list is rebuilt on every conversion.
            return Gloabal.GetCountTypePair().Where(c => c.Key == intCountType).Select(c => c.Value).FirstOrDefault();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
