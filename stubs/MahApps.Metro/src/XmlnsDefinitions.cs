// Compile-only stand-in for MahApps.Metro: maps the XAML namespace the windows use
// (xmlns:Controls="http://metro.mahapps.com/winfx/xaml/controls") to MahApps.Metro.Controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
