using System.Windows;

namespace Client
{
    public partial class App : Application
    {
        public App()
        {
            // The program and the server report what the user must do by throwing (e.g. no compound yet):
            // show the message instead of ending the program.
            DispatcherUnhandledException += (sender, e) =>
            {
                MessageBox.Show(e.Exception.Message, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                e.Handled = true;
            };
        }
    }
}
