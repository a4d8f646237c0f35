/*
 * Dialog in which the user picks a charge standard and fills in a client charge-setting relation
 * through a VMAddSettingForClient. 确认 sets DialogResult to true, which closes the dialog, only
 * when CheckInput accepts the input; the caller then reads the relation from the public _View.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ClientManage.Views;

namespace Client.ClientManage
{
	/// <summary>
	/// Interaction logic for VAddSettingForClient.xaml
	/// </summary>
	public partial class VAddSettingForClient : Window
	{
		/// <summary>
		/// Public so the window that opened this dialog can take AddedClientChargeSettingRelation
		/// after the dialog returns true.
		/// </summary>
		public VMAddSettingForClient _View;
		public VAddSettingForClient()
		{
			this.InitializeComponent();
			_View = new VMAddSettingForClient();
			this.DataContext = _View;
			this.Activate();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			// The two radio buttons pick the end-date rule; if neither is checked, the end date is
			// neither checked nor cleared.
			if (CheckInput(_View, rbEndDate_Have.IsChecked == true, rbEndDate_No.IsChecked == true))
			{
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// The checks of 确认, here and in VEditSettingForClient: false after a warning; true once the relation is
		/// complete (the per-customer amount copied or dropped, an end date dropped when there is none).
		/// </summary>
		internal static bool CheckInput(VMAddSettingForClient objView, bool blnHaveEndDate, bool blnNoEndDate)
		{
			if (objView.SelectedChargeSettingDetail == null)
			{
				MessageBox.Show("请选择收费标准", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
				return false;
			}
			else
			{
				// When the selected detail's decMoney is -3, the relation must carry its own
				// interval and amount. The missing interval is checked first, so a form missing
				// both warns about the interval.
				if (objView.SelectedChargeSettingDetail.decMoney == -3)
				{
					if(objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.intIntervalMonth == null)
					{
						MessageBox.Show("请指定周期", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return false;
					}
				}
				if (objView.SelectedChargeSettingDetail.decMoney == -3)
				{
					if (objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney == null)
					{
						MessageBox.Show("请指定金额", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return false;
					}
					// Null was already rejected above, so this check catches 0 and negatives: an
					// interval of 0 warns, and 1 passes.
					if (objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.intIntervalMonth <= 0)
					{
						MessageBox.Show("周期必须是大于0的整数", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return false;
					}
					objView.AddedClientChargeSettingRelation.decMoney = objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney;
				}
				else
				{
					// For any other standard the relation's own amount is cleared, so a value
					// typed earlier for a -3 standard is not kept.
					objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney = null;
				}
				if (blnHaveEndDate)
				{
					if (objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay == null)
					{
						MessageBox.Show("请选择收费截止时间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return false;
					}
					// Only an end strictly earlier than the start is rejected; an end on the same
					// moment passes.
					if (objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay.Value < objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeStartDay)
					{
						MessageBox.Show("结束时间不能小于开始时间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return false;
					}
				}
				if (blnNoEndDate)
				{
					objView.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay = null;
				}
				return true;
			}
		}
	}
}
