/*
 * Code-behind for a download progress window: a caller sets FileName and then calls
 * updateProgressBar with a percentage, which updates the progress bar's value, label and view
 * mode.
 */
using System.Windows;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for DownloadStatus.xaml
    /// </summary>
    public partial class DownloadStatus
    {
        public string FileName { get; set; }
        public DownloadStatus()
        {
            InitializeComponent();
        }

        public void updateProgressBar(int value)
        {
            // BeginInvoke queues the update on the window's dispatcher without waiting, so the
            // method can be called from a thread other than the UI thread.
            Dispatcher.BeginInvoke(new System.Threading.ThreadStart(delegate
            {
                progressbarDownload.Value = value;
                progressbarDownload.StatusFormat = "Downloading file: {0}% [1,{1}]";
                // With FileName "a.zip", value 40 and Maximum 100, the label reads "Downloading
                // file: a.zip  -  40% [1,100]".
                progressbarDownload.Text = "Downloading file: "+FileName+"  -  "+value+"% [1,"+progressbarDownload.Maximum+"]";
                progressbarDownload.IsIndeterminate = false;
                progressbarDownload.ProgressBarViewMode = UserControls.ProgressBarViewMode.RemovingGlowTick;
            }));
        }
    }
}
