using System.Windows;

namespace CylaLia.PDC.UI.Controls
{
    /// <summary>
    /// The attached data of a grid column (GridViewColumn or DataGridColumn) that the terminal's column manager made:
    /// its declaration, position, whether it is a custom (UDF or configured) column, and its name.
    /// </summary>
    public static class CustomColumnInfo
    {
        public static readonly DependencyProperty ColumnInfoProperty =
            DependencyProperty.RegisterAttached("ColumnInfo", typeof(ICustomColumnDeclaration), typeof(CustomColumnInfo), new PropertyMetadata(null));

        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.RegisterAttached("Position", typeof(int), typeof(CustomColumnInfo), new PropertyMetadata(0));

        public static readonly DependencyProperty IsCustomProperty =
            DependencyProperty.RegisterAttached("IsCustom", typeof(bool), typeof(CustomColumnInfo), new PropertyMetadata(false));

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached("Name", typeof(string), typeof(CustomColumnInfo), new PropertyMetadata(null));

        public static ICustomColumnDeclaration GetColumnInfo(this DependencyObject column)
        {
            return (ICustomColumnDeclaration)column.GetValue(ColumnInfoProperty);
        }

        public static void SetColumnInfo(this DependencyObject column, ICustomColumnDeclaration value)
        {
            column.SetValue(ColumnInfoProperty, value);
        }

        public static int GetPosition(this DependencyObject column)
        {
            return (int)column.GetValue(PositionProperty);
        }

        public static void SetPosition(this DependencyObject column, int value)
        {
            column.SetValue(PositionProperty, value);
        }

        public static bool GetIsCustom(this DependencyObject column)
        {
            return (bool)column.GetValue(IsCustomProperty);
        }

        public static void SetIsCustom(this DependencyObject column, bool value)
        {
            column.SetValue(IsCustomProperty, value);
        }

        public static string GetName(this DependencyObject column)
        {
            return (string)column.GetValue(NameProperty);
        }

        public static void SetName(this DependencyObject column, string value)
        {
            column.SetValue(NameProperty, value);
        }
    }
}
