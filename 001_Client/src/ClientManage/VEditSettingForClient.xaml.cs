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
					if(_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.intIntervalMonth == null)
					{
						MessageBox.Show("请指定周期", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
				}
				if (_View.SelectedChargeSettingDetail.decMoney == -3)
				{
					if (_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney == null)
					{
						MessageBox.Show("请指定金额", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
					// The period must be at least 1 month.
					if (_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.intIntervalMonth <= 0)
					{
						MessageBox.Show("周期必须是大于0的整数", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
					// Copies the entered amount to the outer decMoney, which the customer's grid
					// shows.
					_View.EditedClientChargeSettingRelation.decMoney = _View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney;
				}
				else
				{
					// Fixed-price details keep no per-customer amount, so a value typed earlier is
					// dropped.
					_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.decMoney = null;
				}
				if (rbEndDate_Have.IsChecked == true)
				{
					if (_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay == null)
					{
						MessageBox.Show("请选择收费截止时间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
					// An end date on the start day is accepted. Only an earlier end date is
					// refused.
					if (_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay.Value < _View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeStartDay)
					{
						MessageBox.Show("结束时间不能小于开始时间", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}
				}
				if (rbEndDate_No.IsChecked == true)
				{
					// With "no end date" chosen, a date picked earlier is discarded.
					_View.EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.dtmChargeEndDay = null;
				}
				this.DialogResult = true;
			}
		}
	}
}
