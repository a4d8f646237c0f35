using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Model
{
    /// <summary>
    /// 枚举、日期与集合的辅助方法：enum descriptions, month bounds, yyyyMM numbers and ObservableCollection.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 收费明细状态 (TblChargeBatchDetail.intChargeStatus)
        /// </summary>
        public enum EnumChargeStatus
        {
            /// <summary>
            /// 已收的收费行，可撤销 (VMChargeCurrent writes 1 on every line it charges)
            /// </summary>
            额外收费 = 1
        }

        /// <summary>
        /// 转为可绑定集合：a new ObservableCollection holding the items in order.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            if (source == null)
            {
                return new ObservableCollection<T>();
            }
            return new ObservableCollection<T>(source);
        }

        /// <summary>
        /// 当月第一天 (00:00), e.g. 2024-02-15 10:00 -> 2024-02-01.
        /// </summary>
        public static DateTime FirstDayOfMonth(DateTime dtm)
        {
            return new DateTime(dtm.Year, dtm.Month, 1);
        }

        /// <summary>
        /// 当月第一天; null stays null.
        /// </summary>
        public static DateTime? FirstDayOfMonth(DateTime? dtm)
        {
            return dtm.HasValue ? FirstDayOfMonth(dtm.Value) : (DateTime?)null;
        }

        /// <summary>
        /// 当月最后一天 (00:00), e.g. 2024-02-15 -> 2024-02-29.
        /// </summary>
        public static DateTime LastDayOfMonth(DateTime dtm)
        {
            return new DateTime(dtm.Year, dtm.Month, DateTime.DaysInMonth(dtm.Year, dtm.Month));
        }

        /// <summary>
        /// 当月最后一天; null stays null.
        /// </summary>
        public static DateTime? LastDayOfMonth(DateTime? dtm)
        {
            return dtm.HasValue ? LastDayOfMonth(dtm.Value) : (DateTime?)null;
        }

        /// <summary>
        /// 年月数字 yyyyMM, e.g. 2024-03-15 -> 202403.
        /// </summary>
        public static int intYearMonth(DateTime dtm)
        {
            return dtm.Year * 100 + dtm.Month;
        }

        /// <summary>
        /// 日期的 SQL 文本：the date in the format, quoted ('2024-03-15 08:30:00'), or NULL when there is none,
        /// for SQL built as text (vmchargebatchdetailforedit puts it into an UPDATE unquoted).
        /// </summary>
        public static string ToDateString(DateTime? dtm, string strFormat)
        {
            if (!dtm.HasValue)
            {
                return "NULL";
            }
            return "'" + dtm.Value.ToString(strFormat, CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>
        /// 整数转枚举，e.g. 2.ToEnum&lt;EnumDealStatus&gt;(); a number the enum does not name stays that number.
        /// </summary>
        public static T ToEnum<T>(this int value) where T : struct, System.Enum
        {
            return (T)System.Enum.ToObject(typeof(T), value);
        }

        /// <summary>
        /// 枚举的说明：its [Description] text, else the member name (the Chinese member names are their own text).
        /// </summary>
        public static string ToDescriptionString(this System.Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            string strName = value.ToString();
            FieldInfo field = value.GetType().GetField(strName, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                // not a single named member (e.g. an unnamed number): its text
                return strName;
            }
            DescriptionAttribute attr = field.GetCustomAttribute<DescriptionAttribute>();
            return attr != null ? attr.Description : strName;
        }

        /// <summary>
        /// 枚举的说明 (same as ToDescriptionString).
        /// </summary>
        public static string GetEnumDescription(this System.Enum value)
        {
            return ToDescriptionString(value);
        }

        /// <summary>
        /// 数值对应枚举成员的说明, e.g. GetEnumDescription&lt;EntityChargeBatch.EnumAuditStatus&gt;(3).
        /// </summary>
        public static string GetEnumDescription<T>(int value) where T : struct, System.Enum
        {
            return ToDescriptionString(ToEnum<T>(value));
        }
    }
}
