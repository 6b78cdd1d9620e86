// Compile-only stand-in for Xceed.Wpf.Toolkit's DateTimePicker and CheckComboBox (the package is not served
// here), with the properties the PDC terminal's XAML sets and its code reads, and the toolkit's XAML namespace.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public enum DateTimeFormat { FullDateTime, LongDate, LongTime, MonthDay, RFC1123, ShortDate, ShortTime, SortableDateTime, UniversalSortableDateTime, YearMonth, Custom }

    public class DateTimePicker : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(DateTime?), typeof(DateTimePicker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(DateTime?), typeof(DateTimePicker));
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(nameof(FormatString), typeof(string), typeof(DateTimePicker));
        public static readonly DependencyProperty CultureInfoProperty = DependencyProperty.Register(nameof(CultureInfo), typeof(CultureInfo), typeof(DateTimePicker));
        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register(nameof(Format), typeof(DateTimeFormat), typeof(DateTimePicker));

        public DateTime? Value { get => (DateTime?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public DateTime? Minimum { get => (DateTime?)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public string FormatString { get => (string)GetValue(FormatStringProperty); set => SetValue(FormatStringProperty, value); }
        public CultureInfo CultureInfo { get => (CultureInfo)GetValue(CultureInfoProperty); set => SetValue(CultureInfoProperty, value); }
        public DateTimeFormat Format { get => (DateTimeFormat)GetValue(FormatProperty); set => SetValue(FormatProperty, value); }
    }

    public class CheckComboBox : ItemsControl
    {
        /// <summary>
        /// A plain property in this stub, unlike the toolkit's dependency property, so XAML cannot
        /// bind it.
        /// </summary>
        public bool IsDropDownOpen { get; set; }
    }
}
