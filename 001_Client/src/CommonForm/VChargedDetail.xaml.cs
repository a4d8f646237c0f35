using Client.CommonForm.Views;
using Client.CurrentReport;
using System.Windows;
using System.Windows.Controls;


namespace Client.CommonForm
{
    /// <summary>
    /// VChargedDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VChargedDetail : Window
    {
        /// <summary>
        /// Callers read blnEdited after the dialog closes to tell whether the batch was changed and
        /// their own lists need reloading.
        /// </summary>
        VMChargedDetail _View;
        public bool blnEdited = false;
        int m_intChargeBatchID;

        public VChargedDetail(int intChargeBatchID)
        {
            // The charge-type converter is nested in the view model, which XAML cannot name as an
            // element, so it is put into the window's resources before the XAML is loaded.
            this.Resources.Add("ConvertChargeTypeToString", new VMChargedDetail.ConvertChargeTypeToString());
            InitializeComponent();
            
            m_intChargeBatchID=intChargeBatchID;

            _View = new VMChargedDetail(intChargeBatchID);
            this.DataContext = _View;
            this.Activate();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only a true dialog result counts as a saved edit; null (closed by the window button) and
        /// false both leave the view and blnEdited unchanged.
        /// </summary>
        private void linkEdit_Click(object sender, RoutedEventArgs e)
        {
            VEditChargeHistory htmlEdit = new VEditChargeHistory(m_intChargeBatchID
                , _View.objViewChargeBatchAndDetail);
            bool? blnDialogResult = htmlEdit.ShowDialog();
            if(blnDialogResult==null ||!(bool)blnDialogResult)
            {
                return;
            }
            // A new view model is built rather than patched, so the display reloads the batch from
            // its ID instead of trusting the edited copy.
            _View = new VMChargedDetail(m_intChargeBatchID);
            this.DataContext = _View;
            blnEdited = true;
        }
    }

}
