/*
 * Window that builds a VMUnchargeDateList from an optional initial data type, binds it as
 * DataContext, and passes query and Excel-export clicks to it.
 */
using System.Windows;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
	public partial class VUnchargeDateList
	{
		#region 变量定义
		private readonly VMUnchargeDateList _View;
		#endregion

		#region 初始化
		/// <summary>
		/// 初始化
		/// </summary>
		public VUnchargeDateList(int? intInitDataType = null)
		{
			InitializeComponent();

			//构造视图模型
			_View = new VMUnchargeDateList(intInitDataType);
			// Bindings in the markup resolve against this view model.
			this.DataContext = _View;
		}
		#endregion

		#region 用户交互
		/// <summary>
		/// 查询事件
		/// </summary>
		private void linkQueryClick(object sender, RoutedEventArgs e)
		{
			_View.Refresh();
		}

		/// <summary>
		/// 导出Excel
		/// </summary>
		private void linkExportExcel_Click(object sender, RoutedEventArgs e)
		{
			// A null list and an empty list both count as no data, so ExportExcel only runs when
			// rows exist.
			if (_View.listViewClientAndSetting == null || _View.listViewClientAndSetting.Count == 0)
			{
				MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			_View.ExportExcel();
		}

		#endregion
	}
}
