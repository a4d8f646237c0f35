/*
 * Code-behind for the third step of adding an uncharge entry: it creates a VMAddUnchargeStep3,
 * binds it as DataContext and exposes it through the public _View field.
 */
using System.Windows.Controls;
using System.Windows;
using Model;
using Client.Utility;


namespace Client.UnCharge
{
    /// <summary>
    /// VAddUnchargeStep3.xaml 的交互逻辑
    /// </summary>
    public partial class VAddUnchargeStep3 : UserControl
    {
        public Client.UnCharge.Views.VMAddUnchargeStep3 _View;

        public VAddUnchargeStep3()
        {
            InitializeComponent();
            _View = new Client.UnCharge.Views.VMAddUnchargeStep3();
            this.DataContext = _View;
        }
    }
}
