using Model;
using Xunit;

public class ModelHelperTests
{
    private static object Compute(string strSource, Dictionary<string, object> dicValues, out decimal decMoney)
    {
        decimal decMax, decMin;
        return FormulaHelper.ComputeMoneyBySource(strSource, dicValues, out decMax, out decMin, out decMoney);
    }

    [Fact]
    public void Formula_computes_over_quantity_and_unit_price_given_as_typed_text()
    {
        // the editor's 最低用量 sample: under 3 tons counts as 3
        string strSource = "if(数量 < 3)\n{\n\t数量 = 3;\n}\nreturn 数量 * 单价;";
        decimal decMoney;
        object o = Compute(strSource, new Dictionary<string, object> { { "数量", "2" }, { "单价", "1.5" } }, out decMoney);
        Assert.Equal(4.5m, o);
        Assert.Equal(4.5m, decMoney);

        o = Compute(strSource, new Dictionary<string, object> { { "数量", "12" }, { "单价", "1.5" } }, out decMoney);
        Assert.Equal(18m, o);
    }

    [Fact]
    public void Formula_reads_the_client_code()
    {
        // the editor's 电梯费 sample: floor 20 of 1-20-2 gives 10 + 15 * 2
        string strSource = "string[] strTmp = 客户编号.Split(new char[] {'-'});\nint intFloor = int.Parse(strTmp[1]);\n"
            + "if(intFloor >= 5)\n{\n\treturn 10 + (intFloor - 5) * 2;\n}\nelse\n{\n\treturn 0;\n}";
        decimal decMoney;
        object o = Compute(strSource, new Dictionary<string, object> { { "客户编号", "1-20-2" } }, out decMoney);
        Assert.Equal(40m, o);
    }

    [Fact]
    public void A_bad_formula_is_reported_as_a_non_numeric_message_naming_the_line()
    {
        decimal decMoney;
        object o = Compute("数量 = 数量 + 5;\nreturn 数量 * 价格;", new Dictionary<string, object> { { "数量", "1" }, { "单价", "2" } }, out decMoney);
        string strMessage = Assert.IsType<string>(o);
        Assert.StartsWith("公式错误", strMessage);
        Assert.Contains("第2行", strMessage);
        Assert.Contains("价格", strMessage);
        Assert.False(decimal.TryParse(strMessage, out _));
        Assert.Equal(0m, decMoney);

        // a formula that fails while running (client code without dashes) is reported the same way
        o = Compute("return int.Parse(客户编号.Split('-')[1]);", new Dictionary<string, object> { { "客户编号", "A01" } }, out decMoney);
        Assert.StartsWith("公式错误", Assert.IsType<string>(o));
    }

    [Theory]
    [InlineData("1234.56", "壹仟贰佰叁拾肆元伍角陆分")]
    [InlineData("1005.07", "壹仟零伍元零柒分")]
    [InlineData("100", "壹佰元整")]
    [InlineData("10010000", "壹仟零壹万元整")]
    [InlineData("0.5", "伍角")]
    [InlineData("0", "零元整")]
    [InlineData("-12.3", "负壹拾贰元叁角")]
    public void GetCapitalization_writes_the_amount_in_capital_numerals(string strMoney, string strExpected)
    {
        Assert.Equal(strExpected, Utility.GetCapitalization(decimal.Parse(strMoney, System.Globalization.CultureInfo.InvariantCulture)));
    }

    [Fact]
    public void ComputeMonths_counts_whole_months_with_both_ends_included_and_a_share_of_a_part_month()
    {
        Assert.Equal(3m, Utility.ComputeMonths(new DateTime(2024, 1, 1), new DateTime(2024, 3, 31)));
        Assert.Equal(1m, Utility.ComputeMonths(new DateTime(2024, 1, 16), new DateTime(2024, 2, 15)));
        Assert.Equal(15m / 31m, Utility.ComputeMonths(new DateTime(2024, 1, 1), new DateTime(2024, 1, 15)));
        // 2 whole months (Jan, Feb) and 10 of March's 31 days
        Assert.Equal(2m + 10m / 31m, Utility.ComputeMonths(new DateTime(2023, 1, 1), new DateTime(2023, 3, 10)));
        Assert.Equal(0m, Utility.ComputeMonths(new DateTime(2024, 2, 1), new DateTime(2024, 1, 31)));
    }
}
