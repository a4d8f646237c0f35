/*
 * Code-behind for the third autopay step: it builds a new VMAutopayStep3 after InitializeComponent
 * and makes it the control's DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Autopay
{
    /// <summary>
    /// VAutopayStep3.xaml 的交互逻辑
    /// </summary>
    public partial class VAutopayStep3 : UserControl
    {
        public Views.VMAutopayStep3 _View;
        public VAutopayStep3()
        {
            InitializeComponent();
            _View = new Views.VMAutopayStep3();
            this.DataContext = _View;
        }
    }
}
