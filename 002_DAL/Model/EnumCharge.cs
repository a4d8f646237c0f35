using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// 收费相关的枚举 (charge codes used by the reports).
    /// </summary>
    public static class EnumCharge
    {
        /// <summary>
        /// 收费项目类型 (EntityChargeSetting.intChargeType).
        /// </summary>
        public enum ChargeType
        {
            [Description("押金")]
            Forgift = 3
        }

        /// <summary>
        /// 收费状态 (intChargeStatus of a charged line).
        /// </summary>
        public enum ChargeStatus
        {
            [Description("退费")]
            CashBack = 3
        }

        /// <summary>
        /// 审核状态 (intAuditStatus of a batch).
        /// </summary>
        public enum AuditStatus
        {
            [Description("未提交")]
            NotSubmit = 1,
            [Description("已提交")]
            Submit = 2,
            [Description("审核通过")]
            Yes = 3,
            [Description("审核不通过")]
            No = 4
        }
    }
}
