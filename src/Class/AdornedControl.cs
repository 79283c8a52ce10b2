using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace selsanex.NavObjectEditor.Class
{
	public class AdornedControl : ContentControl
	{
		private static readonly DependencyProperty IsAdornerVisibleProperty;

		private static readonly DependencyProperty AdornerContentProperty;

		private static readonly DependencyProperty HorizontalAdornerPlacementProperty;

		private static readonly DependencyProperty VerticalAdornerPlacementProperty;

		private static readonly DependencyProperty AdornerOffsetXProperty;

		private static readonly DependencyProperty AdornerOffsetYProperty;

		private static readonly RoutedCommand ShowAdornerCommand;

		private static readonly RoutedCommand HideAdornerCommand;

		private static readonly CommandBinding ShowAdornerCommandBinding;

		private static readonly CommandBinding HideAdornerCommandBinding;

		private AdornerLayer myAdornerLayer;

		public AdornedControl()
		{
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
		}

		private void UpdateAdornerContentOpacity()
		{
		}

		public void ShowAdorner()
		{
		}

		public void HideAdorner()
		{
		}

		public bool IsAdornerVisible
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public FrameworkElement AdornerContent
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public AdornerPlacement HorizontalAdornerPlacement
		{
			get
			{
				return default(AdornerPlacement);
			}
			set
			{
			}
		}

		public AdornerPlacement VerticalAdornerPlacement
		{
			get
			{
				return default(AdornerPlacement);
			}
			set
			{
			}
		}

		public double AdornerOffsetX
		{
			get
			{
				return default(double);
			}
			set
			{
			}
		}

		public double AdornerOffsetY
		{
			get
			{
				return default(double);
			}
			set
			{
			}
		}

		/// <summary>
		/// Runs once before any AdornedControl is created. Each command must exist before its
		/// binding, and each binding before it is registered.
		/// </summary>
		static AdornedControl()
		{
			// Changes to visibility and content go through static callbacks, which receive the
			// affected instance as sender.
			IsAdornerVisibleProperty = DependencyProperty.Register("IsAdornerVisible", typeof(bool), typeof(AdornedControl), new FrameworkPropertyMetadata(OnIsAdornerVisiblePropertyChanged));
			AdornerContentProperty = DependencyProperty.Register("AdornerContent", typeof(FrameworkElement), typeof(AdornedControl), new FrameworkPropertyMetadata(OnAdornerContentChanged));
			// The cast selects the default-value constructor. The default must be an
			// AdornerPlacement or registration throws. Unless set, the adorner sits Inside on both
			// axes.
			HorizontalAdornerPlacementProperty = DependencyProperty.Register("HorizontalAdornerPlacement", typeof(AdornerPlacement), typeof(AdornedControl), new FrameworkPropertyMetadata((object)AdornerPlacement.Inside));
			VerticalAdornerPlacementProperty = DependencyProperty.Register("VerticalAdornerPlacement", typeof(AdornerPlacement), typeof(AdornedControl), new FrameworkPropertyMetadata((object)AdornerPlacement.Inside));
			// No metadata is given, so both offsets default to 0.0 and changing them raises no
			// callback.
			AdornerOffsetXProperty = DependencyProperty.Register("AdornerOffsetX", typeof(double), typeof(AdornedControl));
			AdornerOffsetYProperty = DependencyProperty.Register("AdornerOffsetY", typeof(double), typeof(AdornedControl));
			ShowAdornerCommand = new RoutedCommand("ShowAdorner", typeof(AdornedControl));
			HideAdornerCommand = new RoutedCommand("HideAdorner", typeof(AdornedControl));
			ShowAdornerCommandBinding = new CommandBinding(ShowAdornerCommand, OnShowAdornerCommand);
			HideAdornerCommandBinding = new CommandBinding(HideAdornerCommand, OnHideAdornerCommand);
			// Class bindings let every AdornedControl handle these commands without adding
			// bindings to each instance.
			CommandManager.RegisterClassCommandBinding(typeof(AdornedControl), ShowAdornerCommandBinding);
			CommandManager.RegisterClassCommandBinding(typeof(AdornedControl), HideAdornerCommandBinding);
		}

		private static void OnShowAdornerCommand(object sender, object e)
		{
		}

		private static void OnHideAdornerCommand(object sender, object e)
		{
		}

		private static void OnIsAdornerVisiblePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
		}

		private static void OnAdornerContentChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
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
		}
	}
}
