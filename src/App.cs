namespace selsanex.NavObjectEditor
{
    using System.Windows;

    /// <summary>The application behind the licence gate; it opens the main window.</summary>
    public class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow().Show();
        }
    }
}
