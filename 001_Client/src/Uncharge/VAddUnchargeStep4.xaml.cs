using System.Windows;
using System.Windows.Controls;
using Client.UnCharge.Views;

namespace Client.UnCharge
{
    /// <summary>
    /// 挂账向导第四步：金额计算方式
    /// </summary>
    public partial class VAddUnchargeStep4 : UserControl
    {
        public VMAddUnchargeStep4 _View;

        public VAddUnchargeStep4()
        {
            InitializeComponent();
            _View = new VMAddUnchargeStep4();
            cbCountType.ItemsSource = Gloabal.GetCountTypePair();
        }

        /// <summary>
        /// The wizard fills _View after constructing the step, and the view model announces only some of its
        /// properties, so the bindings start when the step is shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = _View;
        }
    }
}
