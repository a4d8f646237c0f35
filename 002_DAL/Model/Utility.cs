namespace Model
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum EDatabaseType
    {
        SqlServer,
        Access
    }

    public static partial class Utility
    {
        /// <summary>
        /// The database the BLL opens its mapper on: SqlServer unless the client runs on one computer.
        /// </summary>
        public static EDatabaseType DataBaseType { get; set; } = EDatabaseType.SqlServer;
    }
}
