namespace Client.CustomerService
{
    using System.Windows;
    using System.Windows.Controls;
    using Client.CommonForm;
    using Model;

    /// <summary>
    /// 客服登记：registers a visitor's or a public area's request, and can print its work order
    /// </summary>
    public partial class VServiceAdd : Window
    {
        private Client.CustomerService.Views.VMServiceAdd _View;

        public VServiceAdd()
        {
            this.InitializeComponent();
            this._View = new Views.VMServiceAdd();
            this.DataContext = this._View;

            // One menu item per stock phrase of the registration stage.
            if (this._View.listSentence != null)
            {
                foreach (EntityTextValueConfig objSentence in this._View.listSentence)
                {
                    MenuItem objItem = new MenuItem();
                    objItem.Header = objSentence.strText;
                    objItem.Click += new RoutedEventHandler(menuSubItem_Click);
                    menuSentence.Items.Add(objItem);
                }
            }
            this.Activate();
        }

        /// <summary>
        /// A phrase replaces the selected text, or is inserted at the caret.
        /// </summary>
        private void menuSubItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem objItem = sender as MenuItem;
            string strText = objItem.Header.ToString();
            int intStart = txtRequestContent.SelectionStart;
            txtRequestContent.Text = txtRequestContent.Text.Remove(intStart, txtRequestContent.SelectionLength).Insert(intStart, strText);
        }

        /// <summary>
        /// 确认: the same checks and print flow as VServiceEdit
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (this._View.blnIsClient == true)
            {
                if (this._View.objViewClient == null)
                {
                    MessageBox.Show("请选择来访人", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this._View.AddedEntityCustomerService.strPublicAreaName))
                {
                    MessageBox.Show("请输入公区位置", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                if (string.IsNullOrEmpty(this._View.AddedEntityCustomerService.strPublicAreaReporter))
                {
                    MessageBox.Show("请输入报修人", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
            // Save reads both selections; no default may have matched.
            if (this._View.SelectedVisitWay == null)
            {
                MessageBox.Show("请选择来访方式", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (this._View.SelectedServiceType == null)
            {
                MessageBox.Show("请选择服务类别", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (this.chkPrint.IsChecked == true)
            {
                // Saved only when the preview is confirmed; the ticket number is taken on saving.
                if (this._View.Preview() == System.Windows.Forms.DialogResult.OK)
                {
                    int intCustomerServiceID = this._View.Save(true);
                    Client.PrintTemplateManage.PrintHistory.PrintCustomerSerivce(intCustomerServiceID, false);
                }
                else
                {
                    return;
                }
            }
            else
            {
                this._View.Save(false);
            }

            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 选择来访人: picking one switches to visitor mode
        /// </summary>
        private void btnSelectClient_Click(object sender, RoutedEventArgs e)
        {
            VSelectOneClient form = new VSelectOneClient();

            if (form.ShowDialog() == true)
            {
                this._View.objViewClient = form.SelectedClient;
                this._View.blnIsClient = true;
            }
        }
    }
}
