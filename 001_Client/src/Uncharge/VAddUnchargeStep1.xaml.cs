using System.Windows.Controls;

namespace Client.UnCharge
{
    /// <summary>
    /// 挂账向导第一步：欠费 or 预存 (the wizard reads rbPrepay)
    /// </summary>
    public partial class VAddUnchargeStep1 : UserControl
    {
        public VAddUnchargeStep1()
        {
            InitializeComponent();
        }
    }
}
