/*
 * Lets an administrator pick a source and a target charge setting from a tree and merge them, or
 * merge two charge setting details entered by ID. The tree selection is held in the view model's
 * SelectedChargeSetting, and the two select buttons copy it into SourceChargeSetting or
 * DstChargeSetting, so a node must be selected before either button has any effect. The merge
 * handlers only check the input and ask for confirmation; the merge itself is done by the view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.Autopay.Views;
using Client.AdminTools.Views;
using System.Windows.Media.Animation;

namespace Client.AdminTools
{
    /// <summary>
    /// VMergeChargeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VMergeChargeSetting : Window
    {
        /// <summary>
        /// Created in the constructor and set as DataContext, so the bindings and these handlers
        /// share the same source, target and selection state.
        /// </summary>
        private VMMergeChargeSetting _View;
        public VMergeChargeSetting()
        {
            InitializeComponent();
            _View = new VMMergeChargeSetting();
            this.DataContext = _View;
        }

        /// <summary>
        /// Copies whatever is selected at that moment, which is null if no charge-setting node has
        /// been selected yet; the merge handler then rejects the null.
        /// </summary>
        private void btnSelectSource_Click(object sender, RoutedEventArgs e)
        {
            _View.SourceChargeSetting = _View.SelectedChargeSetting;
        }

        private void btnSelectDst_Click(object sender, RoutedEventArgs e)
        {
            _View.DstChargeSetting = _View.SelectedChargeSetting;
        }

        private void trvChargeSetting_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Nodes of any other type are ignored, so the previous selection stays in place when
            // one of them is clicked.
            if (trvChargeSetting.SelectedItem is EntityChargeSettingExt)
            {
                _View.SelectedChargeSetting = (EntityChargeSettingExt)trvChargeSetting.SelectedItem;
            }
        }

        private void btnMergeChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            if (_View.SourceChargeSetting == null)
            {
                MessageBox.Show("请选择源收费项目", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (_View.DstChargeSetting == null)
            {
                MessageBox.Show("请选择目标收费项目", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Compares the setting IDs, not the objects, so the same setting chosen as both source
            // and target is rejected even when the two wrapper objects differ.
            if (_View.SourceChargeSetting.EntityChargeSetting.intChargeSettingID == _View.DstChargeSetting.EntityChargeSetting.intChargeSettingID)
            {
                MessageBox.Show("源和目标收费项目是同一个收费项目，不能进行合并", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (MessageBox.Show("确认开始合并吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                _View.MergeChargeSetting();
                MessageBox.Show("合并完成");
            }
        }

        private void bntRefreshChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            _View.RefreshChargeSetting();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnMergeChargeSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            // int.Parse throws FormatException on empty or non-numeric text. This path asks for no
            // confirmation; the two IDs must differ, or the merge would delete the detail it re-points to.
            int intSrcDetailID = int.Parse(txtSrcChargeSettingDetailID.Text);
            int intDstDetailID = int.Parse(txtDstChargeSettingDetailID.Text);
            if (intSrcDetailID == intDstDetailID)
            {
                MessageBox.Show("源和目标收费明细是同一个，不能进行合并", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.MergeChargeSettingDetail(intSrcDetailID, intDstDetailID);
            MessageBox.Show("合并成功");
            // These lines run only if MergeChargeSettingDetail returns normally; if it throws,
            // both boxes keep their IDs.
            txtSrcChargeSettingDetailID.Text = "";
            txtDstChargeSettingDetailID.Text = "";
        }
    }
}
