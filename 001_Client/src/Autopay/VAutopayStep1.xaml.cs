using System.Windows.Controls;

namespace Client.Autopay
{
    /// <summary>
    /// 冲销向导第一步：选择月份 (the wizard reads dpSelectedDate; any day of the month selects that month)
    /// </summary>
    public partial class VAutopayStep1 : UserControl
    {
        public VAutopayStep1()
        {
            InitializeComponent();
        }
    }
}
