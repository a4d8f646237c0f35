/*
 * Hosts the second autopay wizard step. The constructor builds a VMAutopayStep2 from the client
 * scope, house code and building ID, then binds it as the DataContext after InitializeComponent so
 * the XAML bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Client.Autopay.Views;

namespace Client.Autopay
{
    /// <summary>
    /// VAutopayStep2.xaml 的交互逻辑
    /// </summary>
    public partial class VAutopayStep2 : UserControl
    {
        /// <summary>
        /// Public so code outside the control can reach the bound view model.
        /// </summary>
        public VMAutopayStep2 _View;

        public VAutopayStep2(VAutopayWizard.EClientScope? enumClientScope, string strHouseCode, int? intBuildingID)
        {
            InitializeComponent();

            _View = new VMAutopayStep2(enumClientScope, strHouseCode, intBuildingID);
            
            this.DataContext = _View;
        }
    }
}
