/*
 * View model for adding a prepayment for one client. The constructor loads the periodic charge
 * settings for the current apartment and puts a placeholder entry at the front of that list. The
 * model then holds the chosen setting, a total, an exempt amount and a memo. The amount charged is
 * worked out from total and exempt on each read, and exemption editing is gated on a user
 * authority check.
 */
using System.Collections.Generic;
using Model;
using Service;

namespace Client.ChargeClient.Views
{
    public class VMAddPrepay : ModelBase
    {
        public int intClientID;
        public VMAddPrepay(int intClientID)
        {
            // Only settings of type 周期性费用 for Gloabal.intApartmentInfoID are fetched.
            listChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, Gloabal.intApartmentInfoID);
            EntityChargeSetting EntityTmp = new EntityChargeSetting();
            // The placeholder gets ID -1 and name "不指定" and is inserted at index 0, so the first
            // list entry means no specific setting.
            EntityTmp.intChargeSettingID = -1;
            EntityTmp.strChargeName = "不指定";
            listChargeSetting.Insert(0, EntityTmp);
            this.intClientID = intClientID;
        }

        

        private List<EntityChargeSetting> _listChargeSetting;
        public List<EntityChargeSetting> listChargeSetting
        {
            get { return _listChargeSetting; }
            set { _listChargeSetting = value; }
        }

        private EntityChargeSetting _SelectedSetting;
        public EntityChargeSetting SelectedSetting
        {
            get { return _SelectedSetting; }
            set { _SelectedSetting = value; }
        }

        /// <summary>
        /// Has no backing field: total 500 and exempt 50 read as 450, so both input setters must
        /// raise a change for this name.
        /// </summary>
        public decimal decChargeMoney { get { return decTotalMoney - decExemptMoney; } }
        private decimal _decExemptMoney = 0;
        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal decExemptMoney
        {
            get { return _decExemptMoney; }
            // Raises decChargeMoney too, because bound views would otherwise keep showing the old
            // derived amount.
            set { _decExemptMoney = value; OnPropertyChanged("decExemptMoney"); OnPropertyChanged("decChargeMoney"); }
        }
        private string _strPrepayExemptMemo;

        public string strPrepayExemptMemo
        {
            get { return _strPrepayExemptMemo; }
            // Raises no change notification, so a value set from code does not refresh bound
            // controls.
            set { _strPrepayExemptMemo = value; }
        }
        private decimal _decTotalMoney = 0;

        public decimal decTotalMoney
        {
            get { return _decTotalMoney; }
            set { _decTotalMoney = value; OnPropertyChanged("decChargeMoney"); OnPropertyChanged("decTotalMoney"); }
        }

        public bool Exempt_Enable
        {
            get
            {
                // Yields true only when Gloabal.HaveAuth grants the 费用减免 authority.
                if (Gloabal.HaveAuth((int)Model.EntityAuthority.EnumAuthorityType.费用减免))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
