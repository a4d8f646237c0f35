/*
 * Code-behind for a dialog that adds a charge item for a client. It binds to a VMAddChargeItem,
 * fills the item's quantity from formula radio buttons, and closes with DialogResult true only
 * after the OK-button checks pass. Each formula handler closes the formula popup before computing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Client.ChargeClient.Views;

namespace Client.ChargeClient
{
	/// <summary>
	/// VAddChargeItem.xaml 的交互逻辑
	/// </summary>
	public partial class VAddChargeItem : Window
	{
		public VMAddChargeItem _View;
		/// <summary>
		/// Number of bindings currently in validation error; OK is enabled only while this is zero.
		/// </summary>
		private int _intErrorCount = 0;

		public VAddChargeItem(int? intClientID)
		{
			InitializeComponent();

			_View = new VMAddChargeItem(intClientID);
			this.DataContext = _View;

			Activate();
		}
		#region 激活button
		private void Validation_Error(object sender, ValidationErrorEventArgs e)
		{
			if (e.Action == ValidationErrorEventAction.Added)
			{
				_intErrorCount += 1;
			}
			else if (e.Action == ValidationErrorEventAction.Removed)
			{
				_intErrorCount -= 1;
			}
			btnOK.IsEnabled = (_intErrorCount == 0);
		}
		#endregion
		private void btnSelFormula_Click(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = !calendarFormula.IsOpen;
		}

		#region 输入框赋值
		private void rbByFloorArea(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = false;
			// A missing area or population counts as 0 in these simple formulas.
			_View.SelectedChargeSetting.decInputCount = _View.EntityHouse.decFloorArea ?? 0;
		}

		private void rbByInsideArea(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = false;
			_View.SelectedChargeSetting.decInputCount = _View.EntityHouse.decInsideArea ?? 0;
		}

		private void rbByShareArea(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = false;
			_View.SelectedChargeSetting.decInputCount = _View.EntityHouse.decSharedArea ?? 0;
		}

		private void rbByPopulation(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = false;
			_View.SelectedChargeSetting.decInputCount = _View.EntityClient.decPopulation ?? 0;
		}

		private void rbByDays(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = false;
			var span = _View.dtmEndDate.Date - _View.dtmStartDate.Date;
			// Days are counted inclusively using date parts only: 1 March to 10 March gives a span
			// of 9 days, plus 1, making 10.
			_View.SelectedChargeSetting.decInputCount = (decimal)((int)span.TotalDays + 1);
		}

		private void rbByFloorAreaAndDays(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = false;
			if (_View.EntityHouse == null)
			{
				MessageBox.Show("外单位无面积，不能使用此公式", "",
					MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			var span = _View.dtmEndDate.Date - _View.dtmStartDate.Date;
			// Inclusive day count times floor area; for example, 10 days at an area of 80 gives
			// 800.
			_View.SelectedChargeSetting.decInputCount = ((decimal)(span.TotalDays + 1)) * _View.EntityHouse.decFloorArea;
		}
		#endregion
		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			if (_View.SelectedChargeSetting == null)
			{
				MessageBox.Show("请选择收费项目", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			if (dtmStartDate.SelectedDate == null)
			{
				MessageBox.Show("请选择开始时间", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			if (dtmEndDate.SelectedDate == null)
			{
				MessageBox.Show("请选择结束时间", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Checks run in order and stop at the first failure. Date presence is checked on the
			// picker controls themselves, while the amount must be present and nonzero.
			if (_View.SelectedChargeSetting.decInputMoney == 0 || _View.SelectedChargeSetting.decInputMoney == null)
			{
				MessageBox.Show("金额不能为零", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			// Setting DialogResult closes a modally shown window and reports success to the
			// caller.
			this.DialogResult = true;

		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void rbByFloorAreaAndMonths(object sender, RoutedEventArgs e)
		{
			calendarFormula.IsOpen = false;
			if (_View.EntityHouse == null)
			{
				MessageBox.Show("外单位无面积，不能使用此公式", "",
					MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			if (!_View.EntityHouse.decFloorArea.HasValue)
			{
				MessageBox.Show("房屋无面积，不能使用此公式", "",
					MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			// Area times the month count from Model.Utility.ComputeMonths, rounded to four decimal
			// places. Both guards above must pass first, since a client with no house, or an area
			// with no value, cannot be used here.
			var r = _View.EntityHouse.decFloorArea.Value * Model.Utility.ComputeMonths(_View.dtmStartDate.Date, _View.dtmEndDate.Date);
			_View.SelectedChargeSetting.decInputCount = Math.Round(r, 4);
		}



	}
}
