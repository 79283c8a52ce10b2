using System.Runtime.CompilerServices;
using System.Windows;

// Themes/Generic.xaml holds the default styles of this assembly's controls (SpectrumSlider).
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

[assembly: InternalsVisibleTo("NavObjectEditor.Tests")]
