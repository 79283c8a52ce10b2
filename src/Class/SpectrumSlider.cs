/*
 * A WPF slider that paints a left-to-right rainbow on a rectangle from its template and derives
 * SelectedColor from where Value sits between zero and Maximum. OnApplyTemplate builds the brush
 * once the rectangle is found and sets an initial colour. OnValueChanged recomputes the colour on
 * every change after that. The colour comes only from Value, Maximum and the brush's Opacity, not
 * from the gradient stops, and stays unset until a template holding the rectangle has been
 * applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace selsanex.NavObjectEditor.Class
{
    public class SpectrumSlider : System.Windows.Controls.Slider
    {
        #region Private Constants

        /// <summary>
        /// Name the control template must give its Rectangle; without such an element no brush is
        /// built and SelectedColor is never set.
        /// </summary>
        private const string PART_SpectrumDisplay = "PART_SpectrumDisplay";

        #endregion

        #region Private Fields

        private System.Windows.Shapes.Rectangle m_SpectrumDisplay;

        /// <summary>
        /// Null until OnApplyTemplate finds the rectangle; SelectColor uses that null as its guard.
        /// </summary>
        private System.Windows.Media.LinearGradientBrush m_colorSpectrum;

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds default(Color), with all four channels zero, until SelectColor first runs.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectedColorProperty =
            System.Windows.DependencyProperty.Register(
                    "SelectedColor",
                    typeof(System.Windows.Media.Color),
                    typeof(SpectrumSlider),
                    new System.Windows.PropertyMetadata(default(System.Windows.Media.Color)));

        public System.Windows.Media.Color SelectedColor
        {
            get
            {
                return (System.Windows.Media.Color)this.GetValue(SelectedColorProperty);
            }
            set
            {
                this.SetValue(SelectedColorProperty, value);
            }
        }

        #endregion

        #region Constructors


        /// <summary>
        /// Makes WPF look up the default style keyed by this type, which is where the template with
        /// the rectangle part comes from.
        /// </summary>
        static SpectrumSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SpectrumSlider),
                new FrameworkPropertyMetadata(typeof(SpectrumSlider)));
        }

        #endregion

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as cast yields null both when the part is missing and when it is not a
            // Rectangle.
            this.m_SpectrumDisplay =
                this.GetTemplateChild(PART_SpectrumDisplay) as System.Windows.Shapes.Rectangle;


            if (this.m_SpectrumDisplay != null)
            {
                 this.m_colorSpectrum = new System.Windows.Media.LinearGradientBrush();
                // Relative start (0,0) and end (1,0) run the gradient horizontally across the full
                // width of the rectangle.
                this.m_colorSpectrum.StartPoint = new System.Windows.Point(0, 0);
                 this.m_colorSpectrum.EndPoint = new System.Windows.Point(1, 0);
                 this.m_colorSpectrum.ColorInterpolationMode = System.Windows.Media.ColorInterpolationMode.ScRgbLinearInterpolation;

                this.m_colorSpectrum.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Red, 0));
                this.m_colorSpectrum.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Orange, 0.143));
                this.m_colorSpectrum.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Yellow, 0.2857));
                this.m_colorSpectrum.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Green, 0.4286));
                this.m_colorSpectrum.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Blue, 0.5714));
                this.m_colorSpectrum.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Indigo, 0.7136));
                // The last stop sits at 0.8571, so the rightmost seventh of the rectangle shows
                // plain violet.
                this.m_colorSpectrum.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Violet, 0.8571));

                this.m_SpectrumDisplay.Fill = this.m_colorSpectrum;
                // Sets a colour for the current Value, since OnValueChanged only fires on later
                // changes.
                this.SelectColor(this.Value);
            }
        }
        #endregion

        #region EventHandling

        #region PropertyChangeHandling

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);

            if (Maximum == 0)
                return;

            SelectColor(Value);
        }
        #endregion

        #endregion

        private void SelectColor(double percentage)
        {
            // baseVal divides by Maximum, so a zero Maximum selects no colour.
            if (m_colorSpectrum == null || Maximum == 0)
                return;

            // A newly built brush has Opacity 1, so r = 255 - baseVal, g = 0 and b = baseVal;
            // Value 50 of Maximum 100 gives baseVal 127.5 and, after the byte casts drop the
            // fraction, colour (127, 0, 127), running from red at zero to blue at Maximum.
            double x = m_colorSpectrum.Opacity;
            double baseVal = (percentage * 255)/Maximum;
            double r = (255 - (baseVal*x));
            double g = (255 - (255*x));
            double b = (255 - ((255 - baseVal)*x));

            SelectedColor = System.Windows.Media.Color.FromRgb((byte)r, (byte)g, (byte)b);
        }
    }
}
