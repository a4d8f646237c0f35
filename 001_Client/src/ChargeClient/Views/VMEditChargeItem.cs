/*
 * Keeps the result of Clone on the given charge item, not the item passed in, and reports whether
 * the item's dates may be edited.
 */
using System;
using DAL;
using Model;

namespace Client.ChargeClient.Views
{
    public class VMEditChargeItem
    {
        public VMEditChargeItem(ViewChargeItem objViewChargeItem)
        {
            this.ViewChargeItem = objViewChargeItem.Clone();
        }

        #region 属性
        /// <summary>
        /// True only for the Fixed and CustomAdd charge types; every other type value, including
        /// ones outside the enum, gives false.
        /// </summary>
        public bool blnEditDate
        {
            get
            {
                if (ViewChargeItem.intChargeType == (int)Model.Enum.ChargeType.Fixed
                    || ViewChargeItem.intChargeType == (int)Model.Enum.ChargeType.CustomAdd)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public ViewChargeItem ViewChargeItem { get; set; }
        #endregion
    }
}
