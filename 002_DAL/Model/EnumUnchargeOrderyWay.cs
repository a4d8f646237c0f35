namespace Model
{
    /// <summary>
    /// 欠费排序方式 of the uncharged lists.
    /// </summary>
    public enum EnumUnchargeOrderyWay
    {
        /// <summary>
        /// 客户编号
        /// </summary>
        ByHouseCode,
        /// <summary>
        /// 欠费时间
        /// </summary>
        ByStartDate,
        /// <summary>
        /// 实际欠费金额
        /// </summary>
        ByMoney
    }
}
