using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;

namespace Model
{
    /// <summary>
    /// 自定义收费公式：the body of a C# method over 数量 (decimal), 单价 (decimal) and 客户编号 (string) that
    /// returns the money, e.g. "if(数量 &lt; 3) { 数量 = 3; } return 数量 * 单价;". It is compiled with Roslyn
    /// scripting once per distinct text and then run.
    /// </summary>
    public static class FormulaHelper
    {
        /// <summary>
        /// 公式的参数 (the script's globals; public so that the compiled script can read them).
        /// </summary>
        public class FormulaParameters
        {
            public decimal 数量;
            public decimal 单价;
            public string 客户编号;
        }

        private static readonly ConcurrentDictionary<string, ScriptRunner<decimal>> s_Compiled =
            new ConcurrentDictionary<string, ScriptRunner<decimal>>();

        /// <summary>
        /// 计算公式金额. dicValues holds 数量, 单价 (numbers, or their text as typed) and 客户编号; a missing one is
        /// 0 / "". Returns the money as a decimal; a formula that does not compile, fails while running or is
        /// given a non-numeric 数量/单价 returns instead a string starting with "公式错误" that says why, and the
        /// outs are 0. The formula gives one amount, so decMaxMoney and decMinMoney are that amount too.
        /// </summary>
        public static object ComputeMoneyBySource(string strSource, Dictionary<string, object> dicValues,
            out decimal decMaxMoney, out decimal decMinMoney, out decimal decCaculateMoney)
        {
            decMaxMoney = 0;
            decMinMoney = 0;
            decCaculateMoney = 0;

            if (string.IsNullOrWhiteSpace(strSource))
            {
                return "公式错误：公式内容为空";
            }

            FormulaParameters objParameters = new FormulaParameters();
            string strError;
            if (!TryGetNumber(dicValues, "数量", out objParameters.数量, out strError)
                || !TryGetNumber(dicValues, "单价", out objParameters.单价, out strError))
            {
                return strError;
            }
            object objCode;
            objParameters.客户编号 = dicValues != null && dicValues.TryGetValue("客户编号", out objCode) && objCode != null
                ? objCode.ToString() : string.Empty;

            ScriptRunner<decimal> runner;
            try
            {
                runner = s_Compiled.GetOrAdd(strSource, Compile);
            }
            catch (CompilationErrorException ex)
            {
                return "公式错误：" + string.Join("；", ex.Diagnostics.Take(3).Select(FormatDiagnostic));
            }

            decimal decResult;
            try
            {
                decResult = runner(objParameters).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                return "公式错误：计算时出错，" + ex.Message;
            }

            decMaxMoney = decMinMoney = decCaculateMoney = decResult;
            return decResult;
        }

        /// <summary>
        /// Wraps the formula as a method so that it may assign its parameters and must return on every path;
        /// #line keeps the error positions those of the formula text.
        /// </summary>
        private static ScriptRunner<decimal> Compile(string strSource)
        {
            string strCode =
                "decimal __Formula(decimal 数量, decimal 单价, string 客户编号)\n{\n#line 1\n"
                + strSource
                + "\n#line default\n}\nreturn __Formula(数量, 单价, 客户编号);\n";
            ScriptOptions options = ScriptOptions.Default
                .WithReferences(typeof(object).Assembly, typeof(Enumerable).Assembly, typeof(FormulaParameters).Assembly)
                .WithImports("System", "System.Linq", "System.Collections.Generic");
            Script<decimal> script = CSharpScript.Create<decimal>(strCode, options, typeof(FormulaParameters));
            // throws CompilationErrorException when the formula does not compile
            return script.CreateDelegate();
        }

        private static string FormatDiagnostic(Diagnostic d)
        {
            if (d.Id == "CS0161")
            {
                // reported on the wrapper method, not on a line of the formula
                return "并非每种情况都有 return 返回金额";
            }
            FileLinePositionSpan span = d.Location.GetMappedLineSpan();
            return string.Format("第{0}行第{1}列 {2}", span.StartLinePosition.Line + 1,
                span.StartLinePosition.Character + 1, d.GetMessage(CultureInfo.CurrentCulture));
        }

        private static bool TryGetNumber(Dictionary<string, object> dicValues, string strName, out decimal decValue, out string strError)
        {
            decValue = 0;
            strError = null;
            object objValue;
            if (dicValues == null || !dicValues.TryGetValue(strName, out objValue) || objValue == null)
            {
                return true;
            }
            string strText = objValue as string;
            if (strText != null)
            {
                strText = strText.Trim();
                if (decimal.TryParse(strText, NumberStyles.Number, CultureInfo.CurrentCulture, out decValue)
                    || decimal.TryParse(strText, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue))
                {
                    return true;
                }
            }
            else
            {
                try
                {
                    decValue = Convert.ToDecimal(objValue, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                }
            }
            strError = "公式错误：参数" + strName + "不是数值（" + objValue + "）";
            return false;
        }
    }
}
