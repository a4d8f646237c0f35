using System;
using System.Windows;
using System.Windows.Controls;
using Client.ParkManage.Views;
using Model;

namespace Client.ParkManage
{
	/// <summary>
	/// 修改区域：the name and the parent of one parking area (as VAddParkArea)
	/// </summary>
	public partial class VEditParkArea : Window
	{
		/// <summary>
		/// Read by the caller after OK, to see whether the parent changed.
		/// </summary>
		public VMEditParkArea _View;
		private int _intErrorCount = 0;

		public VEditParkArea(int intParkAreaID)
		{
			this.InitializeComponent();

			_View = new VMEditParkArea(intParkAreaID);
			this.DataContext = _View;

			this.Activate();
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			// The name must differ from every other area's, as when adding.
			if (_View.listParkArea.Exists(c => c.intParkAreaID != _View.EditedParkArea.intParkAreaID && c.strAreaName == _View.EditedParkArea.strAreaName))
			{
				MessageBox.Show("已存在此名称的区域，请修改区域名称", "", MessageBoxButton.OK, MessageBoxImage.Stop);
				return;
			}
			if (rbSubArea.IsChecked == true)
			{
				if (_View.SelectedParkArea == null)
				{
					MessageBox.Show("请选择所属区域", "", MessageBoxButton.OK, MessageBoxImage.Stop);
					return;
				}
				if (_View.SelectedParkArea.intParkAreaID == _View.EditedParkArea.intParkAreaID)
				{
					MessageBox.Show("区域不能属于它自己", "", MessageBoxButton.OK, MessageBoxImage.Stop);
					return;
				}
				_View.EditedParkArea.intParentAreaID = _View.SelectedParkArea.intParkAreaID;
			}
			else
			{
				_View.EditedParkArea.intParentAreaID = null;
			}
			_View.Update();
			DialogResult = true;
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void Validation_Error(object sender, ValidationErrorEventArgs e)
		{
			if (e.Action == ValidationErrorEventAction.Added)
			{
				_intErrorCount++;
			}
			else if (e.Action == ValidationErrorEventAction.Removed)
			{
				_intErrorCount--;
			}
			btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
		}
	}
}
