/*
 * Turns a dictionary of charge setting IDs and names into a list of rows, each starting unchecked,
 * so the user can tick which settings to generate bills for.
 */
using System.Collections.Generic;

namespace Client.ChargeClient.Views
{
    /// <summary>
    /// 选择需生成批量账单的收费设置 视图模型
    /// </summary>
    public class VMSelectChargeSetting
    {
        public VMSelectChargeSetting(Dictionary<int, string> dicSetting)
        {
            listChargeSetingFilter = new List<ViewChargeSettingFilter>();
            
            // Rows follow the dictionary's enumeration order, one per entry, and the IDs stay
            // unique because dictionary keys are unique.
            foreach (KeyValuePair<int, string> objPair in dicSetting)
            {
                ViewChargeSettingFilter objViewChargeSettingFilter = new ViewChargeSettingFilter() { blnIsChecked = false };
                objViewChargeSettingFilter.intChargeSettingID = objPair.Key;
                objViewChargeSettingFilter.strSettingName = objPair.Value;
                listChargeSetingFilter.Add(objViewChargeSettingFilter);
            }
        }
        private List<ViewChargeSettingFilter> _cs;
        public List<ViewChargeSettingFilter> listChargeSetingFilter
        {
            get { return _cs; }
            set { _cs = value; }
        }
    }

    /// <summary>
    /// One selectable row: the setting's ID, its display name and whether it is ticked.
    /// </summary>
    public class ViewChargeSettingFilter
    {
        private int _i;
        public int intChargeSettingID
        {
            get { return _i; }
            set { _i = value; }
        }

        private string _s;
        public string strSettingName
        {
            get { return _s; }
            set { _s = value; }
        }

        private bool _b;
        /// <summary>
        /// Starts false for every row built by VMSelectChargeSetting; changing it raises no change
        /// notification.
        /// </summary>
        public bool blnIsChecked
        {
            get { return _b; }
            set { _b = value; }
        }
    }
}
