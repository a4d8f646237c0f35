namespace Model
{
    /// <summary>
    /// 权限编号 by name, for callers that name a right instead of writing its number. The rights themselves are
    /// rows of TblAuth (EntityAuth); this holds no data.
    /// </summary>
    public static class EntityAuthority
    {
        /// <summary>
        /// 权限类型：the value is the right's intAuthID (pass it to Gloabal.HaveAuth as (int)).
        /// </summary>
        public enum EnumAuthorityType
        {
            /// <summary>
            /// 费用减免 (the same right that VMChargeCurrent checks as 37)
            /// </summary>
            费用减免 = 37
        }
    }
}
