/*
 * Lists apartments in a WPF user control whose bindings resolve against a VMApartmentList view
 * model. Add, sort and edit each open a modal dialog, and delete first asks for confirmation.
 * After a successful change the control reloads its own view model and then calls the FreshParent
 * callback passed to its constructor, so the owning view can refresh as well.
 */
namespace Client.ApartmentManage
{
    using Client.ApartmentManage.Views;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    public partial class VApartmentList : UserControl
    {
        private VMApartmentList _View;
        /// <summary>
        /// Must be non-null, because every successful add, sort, edit or delete invokes it
        /// directly.
        /// </summary>
        private FreshParent m_delegagteRreshApartment;

        public VApartmentList(FreshParent delegagteRreshApartment)
        {
            this.InitializeComponent();
            this._View = new VMApartmentList();
            base.DataContext = this._View;
            this.m_delegagteRreshApartment = delegagteRreshApartment;
        }

        private void btnAddApartment_Click(object sender, RoutedEventArgs e)
        {
            VApartmentAdd dialog = new VApartmentAdd();
            bool? nullable = dialog.ShowDialog();
            // This is true only when ShowDialog returned true; a result of false or null
            // (cancelled or closed) skips both refreshes.
            if ((nullable.GetValueOrDefault() && nullable.HasValue)) {
                // The local list reloads before the parent is notified, so both show the
                // post-change data.
                this._View.Refresh();
                this.m_delegagteRreshApartment();
            }
        }

        private void btnSort_Click(object sender, RoutedEventArgs e)
        {
            VApartmentSort dialog = new VApartmentSort();
            bool? nullable = dialog.ShowDialog();
            if ((nullable.GetValueOrDefault() && nullable.HasValue)) {
                this._View.Refresh();
                this.m_delegagteRreshApartment();
            }
        }

        private void linkDelete_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is read from the link or deleted unless the user presses OK.
            if (MessageBox.Show("删除小区将删除所有小区的相关数据，如收费数据，客户资料等，确认要删除吗?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.OK) {
                Hyperlink link = sender as Hyperlink;
                // The hyperlink's Tag must render as an integer ID; int.Parse throws
                // FormatException otherwise.
                int intApartmentInfoID = int.Parse(link.Tag.ToString());
                this._View.DeleteApartment(intApartmentInfoID);
                this.m_delegagteRreshApartment();
            }
        }

        private void linkEdit_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            int intApartmentInfoID = int.Parse(link.Tag.ToString());
            VApartmentEdit dialog = new VApartmentEdit(intApartmentInfoID);
            bool? nullable = dialog.ShowDialog();
            if ((nullable.GetValueOrDefault() && nullable.HasValue)) {
                this._View.Refresh();
                this.m_delegagteRreshApartment();
            }
        }

        /// <summary>
        /// The callback takes no arguments, so the owner must re-query whatever it shows.
        /// </summary>
        public delegate void FreshParent();
    }
}
