using System.Windows.Controls;

namespace Client.UnCharge
{
    /// <summary>
    /// 挂账向导第五步：收费时间与备注 (the wizard reads dpStartDate, dpEndDate and txtMemo)
    /// </summary>
    public partial class VAddUnchargeStep5 : UserControl
    {
        public VAddUnchargeStep5()
        {
            InitializeComponent();
        }
    }
}
