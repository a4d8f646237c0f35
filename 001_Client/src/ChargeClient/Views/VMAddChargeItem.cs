/*
 * Builds the view model for creating charge items: the constructor loads charge settings and their
 * details from the server, merges them into one row list for display, and, when a client ID is
 * given, loads that client and its house. Setting SelectedChargeSetting then fills the row's
 * default input count and input money, using the client or house figures when a client is loaded.
 * AreaVisibility is Collapsed exactly when no client ID was passed, and the selection logic reads
 * it to decide whether client and house data can be used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Windows;
using Service;
using System.ServiceModel;

namespace Client.ChargeClient.Views
{
    /// <summary>
    /// 生成收费项目 视图模型
    /// </summary>
    public class VMAddChargeItem : ModelBase
    {
        /// <summary>
        /// Null when the view model was built without a client ID; otherwise loaded in the
        /// constructor before any selection can use it.
        /// </summary>
        public EntityClient EntityClient;
        public EntityHouse EntityHouse;

        public VMAddChargeItem(int? intClientID)
        {
            #region 屏幕显示控制
            if (intClientID == null)
            { AreaVisibility = Visibility.Collapsed; }
            else
            { AreaVisibility = Visibility.Visible; }
            #endregion
            #region 初始赋值，从服务器读取
            // If this returns null or an empty list, the block below is skipped and
            // listViewSettingDetail stays null.
            listChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetTempAndForgift(Gloabal.intApartmentInfoID); //获取临时用户（用水、用电。。。）和押金收费项目

            if (listChargeSetting != null && listChargeSetting.Count > 0)
            {
                listSettingDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByChargeSettingIDs(listChargeSetting.Select(c => c.intChargeSettingID).ToList());
                // Each detail record becomes one row, so a setting with several details appears
                // several times; name and type are filled in by the loop further down.
                listViewSettingDetail = listSettingDetail.Select(c => new VMAddChargeItem_ViewSettingDetail()
                {
                    intChargeSettingID = c.intChargeSettingID,
                    decUnitPrice = c.decUnitPrice,
                    intCountType = c.intCountType,
                    decMoney = c.decMoney
                    //tbal_ChargeSetting中没有给出的值在下面赋值 strChargeName、intChargeType
                }).ToList();
                //如果某收费项目在收费详细里面查不到数据
                foreach (EntityChargeSetting objEntityChargeSetting in listChargeSetting)
                {
                    // A setting with no detail record still gets a row carrying only its ID, so
                    // every fetched setting can be chosen.
                    if (listSettingDetail.Count(c => c.intChargeSettingID == objEntityChargeSetting.intChargeSettingID) == 0)
                    {
                        VMAddChargeItem_ViewSettingDetail objViewSettingDetail =
                            new VMAddChargeItem_ViewSettingDetail() { intChargeSettingID = objEntityChargeSetting.intChargeSettingID };
                        listViewSettingDetail.Add(objViewSettingDetail);
                    }
                }

                foreach (VMAddChargeItem_ViewSettingDetail objViewSettingDetail in listViewSettingDetail)
                {
                    // Single throws if no setting, or more than one setting, has this ID.
                    EntityChargeSetting objEntityChargeSetting = listChargeSetting.Single(c => c.intChargeSettingID == objViewSettingDetail.intChargeSettingID);
                    objViewSettingDetail.strChargeName = objEntityChargeSetting.strChargeName;
                    objViewSettingDetail.intChargeType = objEntityChargeSetting.intChargeType;
                }
            }
            //进行赋值
            if (intClientID == null)
            {
                EntityClient = null;
                EntityHouse = null;
            }
            else
            {
                EntityClient = Gloabal.ApartmentServer.Client_GetByID(intClientID.Value);
                // The house is looked up through the client's intHouseID, so the client must be
                // loaded first.
                EntityHouse = Gloabal.ApartmentServer.House_GetByID(EntityClient.intHouseID);
            }
            // Both dates start as the same current moment.
            dtmStartDate = dtmEndDate = DateTime.Now;
            #endregion
        }

        #region 字段
        #region 临时表，不显示
        /// <summary>
        /// Working lists kept only to build listViewSettingDetail; they are not bound to the view.
        /// </summary>
        private List<EntityChargeSetting> listChargeSetting;
        private List<EntityChargeSettingDetail> listSettingDetail;
        #endregion
        private List<VMAddChargeItem_ViewSettingDetail> _listViewSettingDetail;
        public List<VMAddChargeItem_ViewSettingDetail> listViewSettingDetail
        {
            get { return _listViewSettingDetail; }
            set { _listViewSettingDetail = value; }
        }

        //批量修改中需要的属性  开始时间 结束时间 账单备注
        private DateTime _dtmStartDate;
        /// <summary>
        /// These setters raise no change notification, so a value changed in code is not pushed to
        /// bound controls.
        /// </summary>
        public DateTime dtmStartDate
        {
            get { return _dtmStartDate; }
            set { _dtmStartDate = value; }
        }

        private DateTime _dtmEndDate;
        public DateTime dtmEndDate
        {
            get { return _dtmEndDate; }
            set { _dtmEndDate = value; }
        }

        private string _strChargeItemMemo;
        public string strChargeItemMemo
        {
            get { return _strChargeItemMemo; }
            set { _strChargeItemMemo = value; }
        }
        #endregion

        #region 其它属性
        private VMAddChargeItem_ViewSettingDetail _SelectedChargeSetting;
        public VMAddChargeItem_ViewSettingDetail SelectedChargeSetting
        {
            get { return _SelectedChargeSetting; }
            set
            {
                _SelectedChargeSetting = value;
                #region "SelectedChargeSetting"

                #region 计算输入数量         CountType：1固定收费 2按人口收费 3按建筑面积 4按套内面积 5按公摊面积 10-11按自定义A-B收费
                // decMoney works as a mode flag: -1 means computed from unit price times a count,
                // -2 or -3 means no default money, and a positive value is a fixed amount; 0 or
                // other negatives leave decInputMoney unchanged.
                if (_SelectedChargeSetting.decMoney == -1)
                {
                    // Collapsed means no client was loaded, so the count falls back to 1 instead
                    // of reading client or house fields.
                    if(AreaVisibility == Visibility.Collapsed)
                        _SelectedChargeSetting.decInputCount = 1;
                    else
                    {
                        // This branch reads EntityClient and EntityHouse, which are only set when
                        // a client ID was given, so it depends on AreaVisibility matching that.
                        switch (_SelectedChargeSetting.intCountType ?? 0) //返回这个值或如果这个值是空，则返回默认值0
                        {
                            case 1:
                                _SelectedChargeSetting.decInputCount = 1;
                                break;
                            case 2:
                                _SelectedChargeSetting.decInputCount = EntityClient.decPopulation;
                                break;
                            case 3:
                                _SelectedChargeSetting.decInputCount = EntityHouse.decFloorArea;
                                break;
                            case 4:
                                _SelectedChargeSetting.decInputCount = EntityHouse.decInsideArea;
                                break;
                            case 5:
                                _SelectedChargeSetting.decInputCount = EntityHouse.decSharedArea;
                                break;
                            case 10:                                                      //自定义A
                                _SelectedChargeSetting.decInputCount = EntityClient.decCustomData1;
                                break;
                            case 11:                                                      //B类
                                _SelectedChargeSetting.decInputCount = EntityClient.decCustomData2;
                                break;
                            default:
                                // An unknown count type gives a count of 0, so the default money
                                // works out to 0.
                                _SelectedChargeSetting.decInputCount = 0;
                                break;
                        }
                    }

                    //输入金额的缺省值
                    try
                    {
                        // For example, a unit price of 2.5 and a count of 3 with two money
                        // decimals gives 7.50; a product of 1.255 rounds away from zero to 1.26.
                        _SelectedChargeSetting.decInputMoney =
                        Math.Round((decimal)(_SelectedChargeSetting.decUnitPrice * _SelectedChargeSetting.decInputCount), Gloabal.intMoneyDecimal
                        , MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        // If the cast or the rounding throws, the default money falls back to 0
                        // rather than failing the selection.
                        _SelectedChargeSetting.decInputMoney = 0;
                    }
                }
                else if (_SelectedChargeSetting.decMoney == -2 || _SelectedChargeSetting.decMoney == -3)
                {
                    // No default amount is offered for these modes.
                    _SelectedChargeSetting.decInputMoney = null;
                }
                else if (_SelectedChargeSetting.decMoney > 0)
                {
                    _SelectedChargeSetting.decInputMoney = _SelectedChargeSetting.decMoney;
                }
                #endregion

                // Notification is raised only after the defaults are written, so bound controls
                // see the filled-in count and money.
                OnPropertyChanged("SelectedChargeSetting");
                #endregion
            }
        }

        //批量修改中使用的窗体可见度
        private Visibility _AreaVisibility;
        public Visibility AreaVisibility
        {
            get { return _AreaVisibility; }
            set { _AreaVisibility = value; }
        }
        #endregion
    }
}
