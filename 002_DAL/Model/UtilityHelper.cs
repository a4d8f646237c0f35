using System;
using System.Text;

namespace Model
{
    public static partial class Utility
    {
        private static readonly string[] s_Digits = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        private static readonly string[] s_Units = { "", "拾", "佰", "仟" };

        /// <summary>
        /// 月数：months from dtmStart to dtmEnd, both days included, e.g. 01-01..03-31 = 3, 01-16..02-15 = 1,
        /// 01-01..01-15 = 15/31. Whole months count from dtmStart's day; the days left over are a share of the
        /// month they fall in. 0 when dtmEnd is before dtmStart.
        /// </summary>
        public static decimal ComputeMonths(DateTime dtmStart, DateTime dtmEnd)
        {
            DateTime start = dtmStart.Date;
            DateTime endExclusive = dtmEnd.Date.AddDays(1);
            if (endExclusive <= start)
            {
                return 0;
            }

            int intMonths = (endExclusive.Year - start.Year) * 12 + endExclusive.Month - start.Month;
            if (start.AddMonths(intMonths) > endExclusive)
            {
                intMonths--;
            }

            DateTime anchor = start.AddMonths(intMonths);
            int intDaysLeft = (endExclusive - anchor).Days;
            if (intDaysLeft == 0)
            {
                return intMonths;
            }
            int intDaysOfPeriod = (start.AddMonths(intMonths + 1) - anchor).Days;
            return intMonths + (decimal)intDaysLeft / intDaysOfPeriod;
        }

        /// <summary>
        /// 金额大写 (收据用)：1234.56 -> 壹仟贰佰叁拾肆元伍角陆分, 1005.07 -> 壹仟零伍元零柒分, 100 -> 壹佰元整,
        /// 0.5 -> 伍角, 0 -> 零元整, -12 -> 负壹拾贰元整. Rounded to the fen (分), halves away from zero.
        /// </summary>
        public static string GetCapitalization(decimal decMoney)
        {
            decimal decRounded = Math.Round(decMoney, 2, MidpointRounding.AwayFromZero);
            if (decRounded == 0)
            {
                return "零元整";
            }
            if (decRounded < 0)
            {
                return "负" + GetCapitalization(-decRounded);
            }
            if (decRounded >= 10000000000000000m)
            {
                throw new ArgumentOutOfRangeException("decMoney", decMoney, "金额超出大写范围");
            }

            decimal decYuan = Math.Truncate(decRounded);
            int intFen = (int)((decRounded - decYuan) * 100);
            int intJiao = intFen / 10;
            intFen = intFen % 10;

            StringBuilder sb = new StringBuilder();
            if (decYuan > 0)
            {
                sb.Append(YuanToCapital(decYuan.ToString("0"))).Append("元");
            }
            if (intJiao == 0 && intFen == 0)
            {
                sb.Append("整");
                return sb.ToString();
            }
            if (intJiao > 0)
            {
                sb.Append(s_Digits[intJiao]).Append("角");
            }
            else if (decYuan > 0)
            {
                // 角位为零而分位不为零：元后写零，如 壹拾元零伍分
                sb.Append("零");
            }
            if (intFen > 0)
            {
                sb.Append(s_Digits[intFen]).Append("分");
            }
            return sb.ToString();
        }

        /// <summary>
        /// The whole-yuan digits in capitals, in groups of four (万, 亿, 万亿); one 零 for each run of zeros
        /// before a non-zero digit, none at the end.
        /// </summary>
        private static string YuanToCapital(string strDigits)
        {
            StringBuilder sb = new StringBuilder();
            bool blnZero = false;
            bool blnGroupHasDigit = false;
            int intLength = strDigits.Length;
            for (int i = 0; i < intLength; i++)
            {
                int intPos = intLength - 1 - i;
                int intDigit = strDigits[i] - '0';
                if (intDigit == 0)
                {
                    blnZero = true;
                }
                else
                {
                    if (blnZero)
                    {
                        sb.Append(s_Digits[0]);
                        blnZero = false;
                    }
                    sb.Append(s_Digits[intDigit]).Append(s_Units[intPos % 4]);
                    blnGroupHasDigit = true;
                }

                if (intPos % 4 == 0 && intPos > 0)
                {
                    if (intPos == 8)
                    {
                        // 亿 always: a number this long has a non-zero digit at or above it
                        sb.Append("亿");
                    }
                    else if (blnGroupHasDigit)
                    {
                        sb.Append("万");
                    }
                    blnGroupHasDigit = false;
                }
            }
            return sb.ToString();
        }
    }
}
