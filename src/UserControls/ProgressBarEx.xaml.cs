/*
 * A progress display whose look is chosen by ProgressBarViewMode: setting that property shows or
 * collapses the bar, a percent label and two text lines, and copies Text, Text2 and Value into
 * them. Text, Text2 and Value change nothing on screen by themselves, so a caller sets them first
 * and then sets the mode, even to its current value, to refresh the display.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ProgressBarEx.xaml
    /// </summary>
    public partial class ProgressBarEx : UserControl
    {
        /// <summary>
        /// Holds the last mode set; the getter returns it without reading the controls.
        /// </summary>
        private ProgressBarViewMode progressBarViewMode; 
        public ProgressBarViewMode ProgressBarViewMode 
        {
            get { return progressBarViewMode; }
            set
            {
                this.progressBarViewMode = value;

                // Each case sets the visibility of all four elements and the margin and alignment
                // of each text line it shows, so a change from any mode leaves none of the
                // previous layout visible.
                switch (value)
                {
                    // Only the spinner shows: both text lines are hidden with margins and
                    // alignment reset, and the bar's value is set to 0 rather than copied from
                    // Value.
                    case ProgressBarViewMode.Default:
                    {
                        this.progressBarLoading.Visibility = Visibility.Visible;
                        this.progressBarTextPercent.Visibility = Visibility.Collapsed;

                        this.progressBarSettedText.Visibility = Visibility.Collapsed;
                        this.progressBarSettedText.Margin = new Thickness(4d, 4d, 4d, 0);
                        this.progressBarSettedText.TextAlignment = TextAlignment.Center;

                        this.progressBarSettedText2.Visibility = Visibility.Collapsed;
                        this.progressBarSettedText2.Margin = new Thickness(0);
                        this.progressBarSettedText2.TextAlignment = TextAlignment.Center;
                        
                        this.progressBarLoading.IsIndeterminate = true;
                        this.progressBarLoading.Value = 0;

                        break;

                    }
                    // The bar fills to Value against Maximum, with the rounded number beside it,
                    // and the text lines stay hidden.
                    case ProgressBarViewMode.Percent :
                        {
                            this.progressBarLoading.Visibility = Visibility.Visible;
                            this.progressBarTextPercent.Visibility = Visibility.Visible;

                            this.progressBarSettedText.Visibility = Visibility.Collapsed;
                            this.progressBarSettedText.Margin = new Thickness(4d, 4d, 4d, 0);
                            this.progressBarSettedText.TextAlignment = TextAlignment.Center;

                            this.progressBarSettedText2.Visibility = Visibility.Collapsed;
                            this.progressBarSettedText2.Margin = new Thickness(0);
                            this.progressBarSettedText2.TextAlignment = TextAlignment.Center;
                        
                            this.progressBarLoading.IsIndeterminate = false;
                            this.progressBarLoading.Value = Value;

                            // Convert.ToInt32 rounds halves to even, so Value 42.6 shows "43%" and
                            // 42.5 shows "42%"; the number is Value itself, so with Maximum 200
                            // and Value 50 it reads "50%" on a quarter-full bar.
                            this.progressBarTextPercent.Text = String.Format("{0}%", Convert.ToInt32(this.Value).ToString());
							
                            break;
                        }
                    // RemovingGlowTick falls through to Text and looks the same, but the stored
                    // mode still differs.
                    case ProgressBarViewMode.RemovingGlowTick:
                    case ProgressBarViewMode.Text:
                        {
                            this.progressBarLoading.Visibility = Visibility.Visible;
                            this.progressBarSettedText.Visibility = Visibility.Visible;
                            this.progressBarSettedText.TextAlignment = TextAlignment.Left;
                            
                            this.progressBarSettedText2.Visibility = Visibility.Collapsed;

                            this.progressBarTextPercent.Visibility = Visibility.Collapsed;
                            this.progressBarLoading.IsIndeterminate = false;
                            this.progressBarLoading.Value = Value;

                            // Bottom margin 4 for a single line, where Text2 mode uses 0 because a
                            // second line follows.
                            progressBarSettedText.Margin = new Thickness(4d, 4d, 4d, 4);
                            this.progressBarSettedText.Text = Text;

                            // The percent label is hidden here, but its text is kept in step with
                            // Value.
                            this.progressBarTextPercent.Text = String.Format("{0}%", Convert.ToInt32(this.Value).ToString());
                            break;
                        }
                    // Text sits left-aligned on top and Text2 right-aligned beneath, with the bar
                    // at Value.
                    case ProgressBarViewMode.Text2:
                        {
                            this.progressBarLoading.Visibility = Visibility.Visible;

                            this.progressBarSettedText.Visibility = Visibility.Visible;
                            this.progressBarSettedText.TextAlignment = TextAlignment.Left;

                            this.progressBarSettedText2.Visibility = Visibility.Visible;
                            this.progressBarSettedText2.TextAlignment = TextAlignment.Right;

                            this.progressBarTextPercent.Visibility = Visibility.Collapsed;
                            this.progressBarLoading.IsIndeterminate = false;
                            this.progressBarLoading.Value = Value;

                            progressBarSettedText.Margin = new Thickness(4d, 4d, 4d, 0);
                            // The first line has no bottom margin and the second no top margin, so
                            // the two sit together with 4 on the outer edges.
                            progressBarSettedText2.Margin = new Thickness(4d, 0, 4d, 4);
                            
                            this.progressBarSettedText.Text = Text;
                            this.progressBarSettedText2.Text = Text2;

                            this.progressBarTextPercent.Text = String.Format("{0}%", Convert.ToInt32(this.Value).ToString());
                            break;
                        }
                    // Reached only for an int cast outside the enum; the field is stored but the
                    // controls keep their previous state.
                    default:
                        {
                            break;
                        }
                }
            }
        }

        public string Text { get; set; }
        public string Text2 { get; set; }
        public bool IsIndeterminate { get; set; }
        /// <summary>
        /// On the bar's scale up to Maximum, not a percentage.
        /// </summary>
        public double Value { get; set; }
        /// <summary>
        /// A format for the status line that a caller may keep here; the display shows Text.
        /// </summary>
        public string StatusFormat { get; set; }

        /// <summary>
        /// The upper end of the bar's scale, which Value fills.
        /// </summary>
        public double Maximum
        {
            // Read from the inner bar, so callers can scale Value, e.g. done / total * Maximum.
            get { return progressBarLoading.Maximum; }
        }

        public ProgressBarEx()
        {
            InitializeComponent();
        }
    }

     /// <summary>
     /// Default shows an indeterminate spinner, Percent shows a filled bar and a number, Text shows
     /// one line and Text2 shows two lines. RemovingGlowTick shows as Text does.
     /// </summary>
     public enum ProgressBarViewMode
     { 
         Default, 
         Percent,
         Text,
         Text2,
         RemovingGlowTick
     }
}
