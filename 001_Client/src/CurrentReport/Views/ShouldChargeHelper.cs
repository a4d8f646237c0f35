/*
 * Supports WPF display of charge data. The converter shows a detail element for any bound client
 * ID except -1, which collapses it. ShouldCharge_Content carries one charge cell: amount, display
 * color, year-month and client ID.
 */
namespace Client.CurrentReport.Views
{
  using System;
  using System.Windows;

  public class ShouldChargeDetailVisibilityConverter : System.Windows.Data.IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter,
    System.Globalization.CultureInfo culture)
    {
      // The value is parsed through its text form, so a null value throws and non-integer text
      // raises a FormatException instead of choosing a visibility.
      int intClientID = int.Parse(value.ToString());

      if (intClientID == -1)
      {
        return System.Windows.Visibility.Collapsed;
      }
      else
      {
        return System.Windows.Visibility.Visible;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter,
System.Globalization.CultureInfo culture)
    {
      // Binding back is unsupported, so the converter only works for one-way bindings.
      throw new NotSupportedException();
    }
  }

  public class ShouldCharge_Content
  {
    /// <summary>
    /// Color names are kept as strings that WPF can turn into brushes, one each for the charged,
    /// uncharged and partly charged states.
    /// </summary>
    public const string strChargedColor = "Red";
    public const string strUnchargeColor = "Black";
    public const string strPartialChargedColor = "DarkViolet";//紫色


    /// <summary>
    /// 【必】费用、金额
    /// </summary>
    public decimal decMoney
    {
      get;
      set;
    }

    /// <summary>
    /// 【必】颜色
    /// </summary>
    public string strColor
    {
      get;
      set;
    }

    /// <summary>
    /// 【必】
    /// </summary>
    public int intYearMonth
    {
      get;
      set;
    }

    /// <summary>
    /// 【必】
    /// </summary>
    public int intClientID
    {
      get;
      set;
    }
  }
}
