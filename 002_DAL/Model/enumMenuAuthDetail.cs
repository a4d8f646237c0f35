namespace Model
{
    /// <summary>
    /// 菜单下的操作权限 (TblAuth.intAuthID, checked with Gloabal.HaveAuth)
    /// </summary>
    public enum enumMenuAuthDetail
    {
        /// <summary>
        /// 操作日志：删除
        /// </summary>
        删除操作日志 = 102
    }
}
