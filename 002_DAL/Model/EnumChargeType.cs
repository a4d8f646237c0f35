namespace Model
{
    /// <summary>
    /// 收费类型 of an item (ViewChargeItem.intChargeType) as the uncharged-list report merges them.
    /// </summary>
    public enum EnumChargeType
    {
        /// <summary>
        /// Periodic items (周期性费用): consecutive periods of one fee may be merged into one span.
        /// </summary>
        ByTimes_eachDay = 1
    }
}
