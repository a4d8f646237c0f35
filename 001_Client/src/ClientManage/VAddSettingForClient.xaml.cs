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
		public VMAddSettingForClient _View;
		/// <summary>
		/// Opened as a dialog. The caller reads _View.AddedClientChargeSettingRelation only when
		/// DialogResult is true.
		/// </summary>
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
			if (_View.SelectedChargeSettingDetail == null)
			{
				MessageBox.Show("请选择收费标准", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}
			else
			{
				// A detail with decMoney of -3 means the amount and period are entered per
				// customer. Only then are both required.
				if (_View.SelectedChargeSettingDetail.decMoney == -3)
				{
					if(_View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.intIntervalMonth == null)
					{
						MessageBox.Show("请指定周期", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
				}
				if (_View.SelectedChargeSettingDetail.decMoney == -3)
				{
					if (_View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney == null)
					{
						MessageBox.Show("请指定金额", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
					// The period must be at least 1 month.
					if (_View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.intIntervalMonth <= 0)
					{
						MessageBox.Show("周期必须是大于0的整数", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
					// Copies the entered amount to the outer decMoney, which the customer's grid
					// shows.
					_View.AddedClientChargeSettingRelation.decMoney = _View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney;
				}
				else
				{
					// Fixed-price details keep no per-customer amount, so a value typed earlier is
					// dropped.
					_View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney = null;
				}
				if (rbEndDate_Have.IsChecked == true)
				{
					if (_View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay == null)
					{
						MessageBox.Show("请选择收费截止时间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
					// An end date on the start day is accepted. Only an earlier end date is
					// refused.
					if (_View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay.Value < _View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeStartDay)
					{
						MessageBox.Show("结束时间不能小于开始时间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
				}
				if (rbEndDate_No.IsChecked == true)
				{
					// With "no end date" chosen, a date picked earlier is discarded.
					_View.AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay = null;
				}
				this.DialogResult = true;
			}
		}
	}
}
