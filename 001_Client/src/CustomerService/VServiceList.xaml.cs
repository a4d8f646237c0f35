/*
 * A WPF list of customer service requests whose code-behind builds a VMServiceList view model and
 * makes it the DataContext. The handlers read a record id from the clicked control's Tag and open
 * a modal dialog for that record. After add, review, edit and the two deal steps, the list is
 * reloaded through the view model only when the dialog returns true. A popup offers three
 * reminder-sentence editors, and the view model also performs the Excel export.
 */
using Client.CommonForm;
using Client.CustomerService.Views;
using Client.PrintTemplateManage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Client.CustomerService
{
    /// <summary>
    /// VServiceList.xaml 的交互逻辑
    /// </summary>
    public partial class VServiceList : UserControl
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler, so query, export and
        /// post-dialog refreshes all work on the same list state.
        /// </summary>
        private Views.VMServiceList _View;

        public VServiceList()
        {
            this.InitializeComponent();

            this._View = new VMServiceList();
            // Assigned after InitializeComponent, so every binding in the markup resolves against
            // this one view model instance.
            this.DataContext = this._View;
        }

        /// <summary>
        /// 查看客户明细
        /// </summary>
        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // A row with no intClientID (a public area) gives a null Tag, and the click then does nothing.
            if (link.Tag == null) return;

            // The Tag holds the row's intClientID and is parsed back to an int for the detail dialog.
            int clientId = int.Parse(link.Tag.ToString());
            CommonForm.VClientDetail view = new CommonForm.VClientDetail(clientId);
            view.ShowDialog();
        }


        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the list through the view model; this is the same call the dialog handlers
            // make after a confirmed change.
            this._View.Refresh();
        }
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Both a null list and an empty list stop here with a message, so ExportExcel is only
            // reached when there is at least one row.
            if (this._View.listViewCustomerService == null || this._View.listViewCustomerService.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this._View.ExportExcel();
        }
        private void btnViewDetail(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // The button's Tag is bound to the row's intCustomerServiceID, so each action button carries the request
            // it acts on.
            int csId = int.Parse(btn.Tag.ToString());

            CommonForm.VCustomerServiceDetail view = new CommonForm.VCustomerServiceDetail(csId);
            view.ShowDialog();
        }

        /// <summary>
        /// Opens a blank request form; only a true result reloads the list, while cancel or closing
        /// the window (false or null) leaves it unchanged.
        /// </summary>
        private void linkAdd_Click(object sender, RoutedEventArgs e)
        {
            VServiceAdd view = new VServiceAdd();
            bool? flag = view.ShowDialog();
            if (flag == true)
            {
                this._View.Refresh();
            }
        }

        /// <summary>
        /// Prints the request whose id is in the button Tag; nothing is refreshed afterward,
        /// because printing does not go through a dialog result here.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int customerServiceId = int.Parse(btn.Tag.ToString());

            PrintTemplateManage.PrintHistory.PrintCustomerSerivce(customerServiceId, true);
        }

        /// <summary>
        /// Same pattern as edit: the id comes from the Tag, and the list reloads only when the
        /// review dialog reports true.
        /// </summary>
        private void btnReview_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int customerServiceId = int.Parse(btn.Tag.ToString());

            VServiceReview view = new VServiceReview(customerServiceId);
            bool? flag = view.ShowDialog();
            if (flag == true)
            {
                this._View.Refresh();
            }
        }

        /// <summary>
        /// Opens the edit dialog for the tagged request and reloads the list only on a true result.
        /// </summary>
        private void btnViewEdit_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int customerServiceId = int.Parse(btn.Tag.ToString());

            VServiceEdit view = new VServiceEdit(customerServiceId);
            bool? flag = view.ShowDialog();
            if (flag == true)
            {
                this._View.Refresh();
            }
        }

        /// <summary>
        /// Toggling rather than setting true lets a second click on the same link close the popup.
        /// </summary>
        private void linkSentence_Click(object sender, RoutedEventArgs e)
        {
            //编辑提醒语句
            this.popSentence.IsOpen = !this.popSentence.IsOpen;
        }

        /// <summary>
        /// Closes the popup before opening the modal editor, so it is not left open behind the
        /// dialog; the three sentence handlers differ only in the config type passed, and none of
        /// them refreshes the list.
        /// </summary>
        private void rbRegistContent(object sender, RoutedEventArgs e)
        {
            this.popSentence.IsOpen = false;

            VServiceSentence view = new VServiceSentence(Model.EntityTextValueConfig.EnumConfigType.提醒用语_客服登记);
            view.ShowDialog();
        }
        private void rbDealContent(object sender, RoutedEventArgs e)
        {
            this.popSentence.IsOpen = false;

            VServiceSentence view = new VServiceSentence(Model.EntityTextValueConfig.EnumConfigType.提醒用语_客服经理处理);
            view.ShowDialog();
        }
        private void rbReviewContent(object sender, RoutedEventArgs e)
        {
            this.popSentence.IsOpen = false;

            VServiceSentence view = new VServiceSentence(Model.EntityTextValueConfig.EnumConfigType.提醒用语_经理复核);
            view.ShowDialog();
        }

        /// <summary>
        /// Starts handling of the tagged request; a true result reloads the list so the row's state
        /// is current.
        /// </summary>
        private void btnBeginDeal_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int customerServiceId = int.Parse(btn.Tag.ToString());

            VServiceDealBegin view = new VServiceDealBegin(customerServiceId);
            bool? flag = view.ShowDialog();
            if (flag == true)
            {
                this._View.Refresh();
            }
        }

        /// <summary>
        /// Ends handling of the tagged request with the same confirm-then-refresh pattern as the
        /// begin step.
        /// </summary>
        private void btnEndDeal_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int customerServiceId = int.Parse(btn.Tag.ToString());

            VServiceDealEnd view = new VServiceDealEnd(customerServiceId);
            bool? flag = view.ShowDialog();
            if (flag == true)
            {
                this._View.Refresh();
            }
        }
    }
}
