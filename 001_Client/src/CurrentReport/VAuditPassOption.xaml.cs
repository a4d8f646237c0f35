using System.Windows;

namespace Client.CurrentReport
{
	public partial class VAuditPassOption
	{
		#region 初始化

		/// <summary>
		/// 初始化
		/// </summary>
		public VAuditPassOption()
		{
			InitializeComponent();
		}
		#endregion

		#region 用户交互方法
		/// <summary>
		/// 响应确认按钮
		/// </summary>
		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			// Closes the dialog so ShowDialog returns true; the caller then reads tbAuditMemo and
			// tbAuditCode.
			this.DialogResult = true;
		}

		/// <summary>
		/// 响应取消按钮
		/// </summary>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			// Cancel leaves DialogResult unset.
			this.Close();
		}
		#endregion
	}
}
