/*
 * Displays a separate element, the adorner content, in the adorner layer above this control, and
 * shows or hides it as its dependency properties change. Setting IsAdornerVisible or
 * AdornerContent, calling ShowAdorner or HideAdorner, or running the class-bound show and hide
 * routed commands all lead to ShowOrHideAdorner, which rebuilds the adorner from scratch. The
 * adorner layer is looked up each time an adorner is built and kept in a field, so the adorner is
 * later removed from that same layer. Applying the template runs the same rebuild, which gives
 * content that found no adorner layer earlier another try.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace selsanex.NavObjectEditor.Class
{
	public class AdornedControl : ContentControl
	{
		/// <summary>
		/// Its metadata gives no default, so it starts as false and no adorner is shown until it is
		/// set; each change rebuilds the adorner.
		/// </summary>
		private static readonly DependencyProperty IsAdornerVisibleProperty;

		private static readonly DependencyProperty AdornerContentProperty;

		/// <summary>
		/// Defaults to AdornerPlacement.Inside, and like the vertical placement it has no change
		/// callback.
		/// </summary>
		private static readonly DependencyProperty HorizontalAdornerPlacementProperty;

		private static readonly DependencyProperty VerticalAdornerPlacementProperty;

		/// <summary>
		/// Both offsets default to 0 and are copied into the adorner's PositionX and PositionY only
		/// when it is built, so changing an offset alone does not move an adorner that is already
		/// shown.
		/// </summary>
		private static readonly DependencyProperty AdornerOffsetXProperty;

		private static readonly DependencyProperty AdornerOffsetYProperty;

		private static readonly RoutedCommand ShowAdornerCommand;

		private static readonly RoutedCommand HideAdornerCommand;

		private static readonly CommandBinding ShowAdornerCommandBinding;

		private static readonly CommandBinding HideAdornerCommandBinding;

		/// <summary>
		/// The layer the current adorner was added to, kept so the removal in ShowOrHideAdorner
		/// targets that same layer.
		/// </summary>
		private AdornerLayer myAdornerLayer;

		private FrameworkElementAdorner adorner;

		public AdornedControl()
		{
			// The wrapper itself takes no keyboard focus.
			Focusable = false;
			DataContextChanged += OnDataContextChanged;
		}

		/// <summary>
		/// The adorner content sits in the adorner layer, outside this control's tree, so it is
		/// handed this control's data context.
		/// </summary>
		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (AdornerContent != null)
				AdornerContent.DataContext = DataContext;
		}

		private void UpdateAdornerContentOpacity()
		{
		}

		public void ShowAdorner()
		{
			IsAdornerVisible = true;
		}

		public void HideAdorner()
		{
			IsAdornerVisible = false;
		}

		public bool IsAdornerVisible
		{
			get
			{
				return (bool)GetValue(IsAdornerVisibleProperty);
			}
			set
			{
				SetValue(IsAdornerVisibleProperty, value);
			}
		}

		public FrameworkElement AdornerContent
		{
			get
			{
				return (FrameworkElement)GetValue(AdornerContentProperty);
			}
			set
			{
				SetValue(AdornerContentProperty, value);
			}
		}

		public AdornerPlacement HorizontalAdornerPlacement
		{
			get
			{
				return (AdornerPlacement)GetValue(HorizontalAdornerPlacementProperty);
			}
			set
			{
				SetValue(HorizontalAdornerPlacementProperty, value);
			}
		}

		public AdornerPlacement VerticalAdornerPlacement
		{
			get
			{
				return (AdornerPlacement)GetValue(VerticalAdornerPlacementProperty);
			}
			set
			{
				SetValue(VerticalAdornerPlacementProperty, value);
			}
		}

		public double AdornerOffsetX
		{
			get
			{
				return (double)GetValue(AdornerOffsetXProperty);
			}
			set
			{
				SetValue(AdornerOffsetXProperty, value);
			}
		}

		public double AdornerOffsetY
		{
			get
			{
				return (double)GetValue(AdornerOffsetYProperty);
			}
			set
			{
				SetValue(AdornerOffsetYProperty, value);
			}
		}

		static AdornedControl()
		{
			IsAdornerVisibleProperty = DependencyProperty.Register("IsAdornerVisible", typeof(bool), typeof(AdornedControl), new FrameworkPropertyMetadata(OnIsAdornerVisiblePropertyChanged));
			AdornerContentProperty = DependencyProperty.Register("AdornerContent", typeof(FrameworkElement), typeof(AdornedControl), new FrameworkPropertyMetadata(OnAdornerContentChanged));
			HorizontalAdornerPlacementProperty = DependencyProperty.Register("HorizontalAdornerPlacement", typeof(AdornerPlacement), typeof(AdornedControl), new FrameworkPropertyMetadata((object)AdornerPlacement.Inside));
			VerticalAdornerPlacementProperty = DependencyProperty.Register("VerticalAdornerPlacement", typeof(AdornerPlacement), typeof(AdornedControl), new FrameworkPropertyMetadata((object)AdornerPlacement.Inside));
			AdornerOffsetXProperty = DependencyProperty.Register("AdornerOffsetX", typeof(double), typeof(AdornedControl));
			AdornerOffsetYProperty = DependencyProperty.Register("AdornerOffsetY", typeof(double), typeof(AdornedControl));
			ShowAdornerCommand = new RoutedCommand("ShowAdorner", typeof(AdornedControl));
			HideAdornerCommand = new RoutedCommand("HideAdorner", typeof(AdornedControl));
			ShowAdornerCommandBinding = new CommandBinding(ShowAdornerCommand, OnShowAdornerCommand);
			HideAdornerCommandBinding = new CommandBinding(HideAdornerCommand, OnHideAdornerCommand);
			// Registered once for the class, so every instance handles both commands without its
			// own bindings; each handler casts the sender to AdornedControl.
			CommandManager.RegisterClassCommandBinding(typeof(AdornedControl), ShowAdornerCommandBinding);
			CommandManager.RegisterClassCommandBinding(typeof(AdornedControl), HideAdornerCommandBinding);
		}

		private static void OnShowAdornerCommand(object sender, object e)
		{
			((AdornedControl)sender).ShowAdorner();
		}

		private static void OnHideAdornerCommand(object sender, object e)
		{
			((AdornedControl)sender).HideAdorner();
		}

		private static void OnIsAdornerVisiblePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			((AdornedControl)sender).ShowOrHideAdorner();
		}

		private static void OnAdornerContentChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			((AdornedControl)sender).ShowOrHideAdorner();
		}

		/// <summary>
		/// Takes the adorner out of the adorner layer and, while it is to be visible, puts a new one
		/// with the current content and offsets in. Without an adorner layer nothing is shown.
		/// </summary>
		private void ShowOrHideAdorner()
		{
			// The old adorner is removed and its child disconnected first, because the same
			// AdornerContent element is handed to the next adorner.
			if (adorner != null)
			{
				myAdornerLayer.Remove(adorner);
				adorner.DisconnectChild();
				adorner = null;
			}
			// With IsAdornerVisible true but AdornerContent null, or with visibility false, the
			// method stops here, so adorner stays null and nothing is shown.
			if (!IsAdornerVisible || AdornerContent == null)
				return;
			// GetAdornerLayer searches the control's visual ancestors and returns null when none
			// supplies a layer, for example before the control is placed in a window.
			myAdornerLayer = AdornerLayer.GetAdornerLayer(this);
			if (myAdornerLayer == null)
				return;
			// Offsets are read here, at build time.
			adorner = new FrameworkElementAdorner(AdornerContent, this) { PositionX = AdornerOffsetX, PositionY = AdornerOffsetY };
			myAdornerLayer.Add(adorner);
		}

		private void UpdateAdornerContentHorizontalAlignment()
		{
		}

		private void UpdateAdornerContentVerticalAlignment()
		{
		}

		private void UpdateAdornerContentOffset()
		{
		}

		public override void OnApplyTemplate()
		{
			// The base template is applied before the adorner is rebuilt.
			base.OnApplyTemplate();
			ShowOrHideAdorner();
		}
	}
}
