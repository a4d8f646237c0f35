using System.Windows;

namespace Client
{
    /// <summary>
    /// Interaction logic for Test.xaml
    /// </summary>
    public partial class Test : Window
    {
        public Test()
        {
            // Loads Test.xaml; ctrlSelectBuilding stays null until this call returns.
            InitializeComponent();
        }
    }
}
