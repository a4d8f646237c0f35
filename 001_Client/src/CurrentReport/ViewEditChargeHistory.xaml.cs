/*
 * A dialog window for editing charge history. It builds a view model from the batch ID and batch
 * detail it is given and uses it as the DataContext, so the bindings read and write that view
 * model.
 */
namespace Client.CurrentReport
{
	using System.Windows;
	using System.Windows.Controls;
	using Client.CurrentReport.Views;
	using Model;

	public partial class VEditChargeHistory : Window
  {
    private VMEditChargeHistory _View;

		public VEditChargeHistory(int intChargeBatchID,ViewChargeBatchAndDetail objViewChargeBatchAndDetail)
    {
      this.InitializeComponent();

      _View = new VMEditChargeHistory(intChargeBatchID,objViewChargeBatchAndDetail);
      this.DataContext = this._View;
    }

    private void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // The save runs before DialogResult is set, so if Save throws, the dialog stays open and no
      // true result is reported.
      _View.Save();
      this.DialogResult = true;
    }

    private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // DialogResult is never set on this path, so a caller that used ShowDialog gets false rather
      // than true.
      this.Close();
    }
  }
}
