using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using Model;
using dragonz.actb.provider;
using Client.Utility;


namespace Client.MeterInput
{
    public partial class VMeterInport : Window
    {
        public VMeterInport()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Only the path is picked here; the chosen file is not opened.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            // One filter entry covers both extensions, so .xlsx and .xls files appear together.
            dialog.Filter = @"Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            // Restores the process's current directory after the dialog closes.
            dialog.RestoreDirectory = true;
            // On cancel, the path already in the box stays as it was.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtExcelFile.Text = dialog.FileName;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
