/*
 * Builds a prompt window for formula parameters. The constructor adds one grid row per parameter
 * name, with a label in column 0 and a text box in column 1 whose Tag is that name. On OK, every
 * text box in the window must be non-empty. Their texts are collected into dicValues keyed by Tag,
 * and only then does DialogResult become true, so callers read dicValues after ShowDialog returns
 * true.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Model;

namespace Client.ChargeSettingManage
{
    /// <summary>
    /// 收费计算设定-验证界面
    /// </summary>
    public partial class VFormulaParaInput : Window
    {
        /// <summary>
        /// Null until OK is clicked, and the values are the raw strings that were typed, not parsed
        /// numbers.
        /// </summary>
        public Dictionary<string, object> dicValues;

        /// <summary>
        /// 生成设定界面
        /// </summary>
        /// <param name="listParameters">计算方法的参数</param>
        public VFormulaParaInput(List<string> listParameters)
        {
            InitializeComponent();

            //生成界面
            var intCount = 0;
            foreach (var item in listParameters)
            {
                //添加参数名称说明
                var newRow = new RowDefinition();
                this.gridParameter.RowDefinitions.Add(newRow);

                var tb = new TextBlock();
                tb.Margin = new Thickness(10, 5, 10, 5);
                Grid.SetColumn(tb, 0);
                Grid.SetRow(tb, intCount);
                tb.HorizontalAlignment = HorizontalAlignment.Right;
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Text = item;
                this.gridParameter.Children.Add(tb);

                //添加参数值设定框
                var tbPara = new TextBox();
                tbPara.Margin = new Thickness(5, 5, 30, 5);
                // The Tag carries the parameter name to btnOK_Click, which uses it as the
                // dictionary key.
                tbPara.Tag = item;
                Grid.SetColumn(tbPara, 1);
                Grid.SetRow(tbPara, intCount);
                this.gridParameter.Children.Add(tbPara);

                intCount++;
            }
            //添加按钮
            var newRowButton = new RowDefinition();
            this.gridParameter.RowDefinitions.Add(newRowButton);
            Grid.SetRow(this.panelButton, intCount + 1);
        }

        /// <summary>
        /// 确认按钮控制
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // A fresh dictionary is made on each click, so a check that fails midway leaves only
            // the earlier entries and sets no dialog result.
            dicValues = new Dictionary<string, object>();
            //检查
            var listTB = Common.FindVisualChildren<TextBox>(this);
            foreach (var item in listTB)
            {
                if (item.Text == string.Empty)
                {
                    MessageBox.Show("请输入参数" + item.Tag, "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Dictionary.Add throws if two parameters share a name.
                dicValues.Add(item.Tag.ToString(), item.Text);
            }
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 取消按钮控制
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
