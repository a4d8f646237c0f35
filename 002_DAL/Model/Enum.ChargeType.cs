using System.ComponentModel;

namespace Model.Enum
{
    /// <summary>
    /// 收费类型 as the charge-setting and charge-item screens test it: UnitCost is the periodic type (1);
    /// items of CustomAdd (2) and Fixed (3) keep editable dates.
    /// </summary>
    public enum ChargeType
    {
        [Description("周期性费用")]
        UnitCost = 1,
        [Description("临时性费用")]
        CustomAdd = 2,
        [Description("押金")]
        Fixed = 3
    }
}
