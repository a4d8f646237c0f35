using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;
using Model;

namespace Client.ClientManage
{
	/// <summary>
	/// Interaction logic for VEditSettingForClient.xaml
	/// </summary>
	public partial class VEditSettingForClient : Window
	{
		public VMEditSettingForClient _View;
		/// <summary>
		/// Opened as a dialog on a copy of a client's charge relation. The caller reads
		/// _View.EditedClientChargeSettingRelation only when DialogResult is true.
		/// </summary>
		public VEditSettingForClient(EntityClientChargeSettingRelationExt objRelation)
		{
			this.InitializeComponent();
			_View = new VMEditSettingForClient(objRelation);
			this.DataContext = _View;
			// The end-date choice starts from the relation as stored.
			if (_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay.HasValue)
			{
				rbEndDate_Have.IsChecked = true;
			}
			else
			{
				rbEndDate_No.IsChecked = true;
			}
			this.Activate();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			// The checks of VAddSettingForClient.
			if (VAddSettingForClient.CheckInput(_View, rbEndDate_Have.IsChecked == true, rbEndDate_No.IsChecked == true))
			{
				this.DialogResult = true;
			}
		}
	}
}
