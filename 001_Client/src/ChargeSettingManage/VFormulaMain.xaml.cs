/*
 * Dialog for editing a charge formula as text. Picking a parameter inserts it at the caret, and
 * picking a sample overwrites the box with a preset formula. Test collects values for the
 * parameters the text mentions through VFormulaParaInput, evaluates them with
 * FormulaHelper.ComputeMoneyBySource, and shows the result or an error. OK closes with
 * DialogResult true only when the box is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Model;

namespace Client.ChargeSettingManage
{
    /// <summary>
    /// VFormulaMain.xaml 的交互逻辑
    /// </summary>
    public partial class VFormulaMain : Window
    {
        public VFormulaMain()
        {
            InitializeComponent();
            btnOK.Click += new RoutedEventHandler(btnOK_Click);
            btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
            cbSample.SelectionChanged += new SelectionChangedEventHandler(cbSample_SelectionChanged);
            cbParameter.SelectionChanged += new SelectionChangedEventHandler(cbParameter_SelectionChanged);

            btnTest.Click += new RoutedEventHandler(btnTest_Click);

        }

        /// <summary>
        /// Closes without setting DialogResult, so ShowDialog returns false to the caller.
        /// </summary>
        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// 保存公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Only an empty box is rejected; text made of whitespace passes.
            if (txtFormulacontent.Text == string.Empty)
            {
                MessageBox.Show("请输入公式内容", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            this.DialogResult = true;
            this.Close();

        }

        void cbParameter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 acts as a placeholder and inserts nothing.
            if (cbParameter.SelectedIndex == 0)
            {
                return;
            }

            // The caret is read before Text is reassigned, because replacing Text loses the
            // selection.
            int intIndex = txtFormulacontent.SelectionStart;
            // Inserts the string form of the selected value.
            string strContent = cbParameter.SelectedValue.ToString();
            // A selection is replaced. For example, with text "a+b" and "b" selected, the start is
            // 2 and the length is 1, so the result is "a+" plus the inserted value plus "".
            if (txtFormulacontent.SelectedText != string.Empty)
            {
                string strSorce = txtFormulacontent.Text;
                string strPrev = strSorce.Substring(0, txtFormulacontent.SelectionStart);
                int intPos = txtFormulacontent.SelectionStart + txtFormulacontent.SelectionLength;
                string strLater = strSorce.Substring(intPos, strSorce.Length - intPos);
                txtFormulacontent.Text = strPrev + strContent + strLater;
            }
            else
            {
                txtFormulacontent.Text = txtFormulacontent.Text.Insert(intIndex, strContent);
            }

            // Moves the caret past the insert. A start of 2 with a 2-character insert puts the
            // caret at 4.
            intIndex = intIndex + strContent.Length;

            // 将光标设置到该位置
            this.txtFormulacontent.Focus();
            this.txtFormulacontent.Select(intIndex, 0);

        }

        void cbSample_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indices 1 to 4 overwrite the current text with a fixed sample; any other index
            // leaves the text as it is.
            if (cbSample.SelectedIndex == 1)
            {
                txtFormulacontent.Text = @"/* 小于3吨按3吨计算
大于等于3吨按实际用量计算
*/
if(数量 < 3)
{
	数量 = 3;
}
return 数量 * 单价;";
            }
            else if (cbSample.SelectedIndex == 2)
            {
                txtFormulacontent.Text = @"/*每户在使用量的基础上增加5吨的公摊用量
*/
数量 = 数量 + 5;
return 数量 * 单价;";

            }
            else if (cbSample.SelectedIndex == 3)
            {
                txtFormulacontent.Text = @"/*阶梯水费
0-3吨    数量为2元/吨
3-10吨   数量为3元/吨
10吨以上 数量为4元/吨
*/
if(数量 < 3)
{
	return 数量 * 2;
}
else if(数量 >= 3 && 数量 < 10)
{
	return  3 * 2 + (数量-3) * 3;
}
else
{
	return  3 * 2 + 7 * 3 + (数量-10)* 4;
}";
            }

            else if (cbSample.SelectedIndex == 4)
            {
                txtFormulacontent.Text = @"/*
电梯费计算方法是5楼以下不收费，5楼为每户10元，增加一层楼增加2元
假设客户编号是1-20-2的方式进行编号，即以‘-’分隔，中间一个数字表示第几层楼，1-20-2表是1幢20层1号
*/
string[] strTmp = 客户编号.Split(new char[] {'-'});
int intFloor = int.Parse(strTmp[1]);
if(intFloor >= 5)
{
	return 10 + (intFloor - 5) * 2;
}
else
{
	return 0;
}";
            }
        }

        void btnTest_Click(object sender, RoutedEventArgs e)
        {
            List<string> lstPara = new List<string>();
            // Each item is cast to ComboBoxItem. A parameter counts as used if its content appears
            // anywhere in the text as a substring.
            foreach (ComboBoxItem item in cbParameter.Items)
            {
                if (this.txtFormulacontent.Text.Contains(item.Content.ToString()))
                {
                    lstPara.Add(item.Content.ToString());
                }
            }

            // With no parameters found, the test ends silently without any message.
            if (lstPara.Count == 0)
            {
                return;
            }

            VFormulaParaInput view = new VFormulaParaInput(lstPara);
            bool? b = view.ShowDialog();
            // Closing or cancelling the input dialog (null or false) ends the test.
            if (!b.HasValue || !b.Value)
            {
                return;
            }
                       
            string strSource = this.txtFormulacontent.Text;

            decimal decCaculateMoney = 0;
            decimal decMinMoney = 0;
            decimal decMaxMoney = 0;
            // The out values are filled but not shown; only the returned object is displayed.
            var o = Model.FormulaHelper.ComputeMoneyBySource(strSource, view.dicValues, out decMaxMoney, out decMinMoney, out decCaculateMoney);

            try
            {
                // A null result or non-numeric text throws here, and the bare catch turns either
                // case into the "must be numeric" message.
                var de = decimal.Parse(o.ToString());
                MessageBox.Show(de.ToString());
            }
            catch
            {
                MessageBox.Show("返回值必须为数值！");
            }
                        
        }

    }
}
