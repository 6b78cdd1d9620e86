using System.Windows;
using System.Windows.Controls;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;

namespace CylaLia.PDC.UI.Controls
{
    /// <summary>
    /// Attached settings of a GridView whose columns come from the column manager: the manager and its table name (or
    /// a column source of its own) and the UDF items. Setting any of them attaches a GridViewColumnCollectionBehaviour
    /// to the view, which builds the columns once both the columns and the UDF items are there.
    /// </summary>
    public static class GridViewColumnCollection
    {
        public static readonly DependencyProperty ColumnManagerProperty =
            DependencyProperty.RegisterAttached("ColumnManager", typeof(Data.Model.ColumnManager.ColumnManager), typeof(GridViewColumnCollection), new PropertyMetadata(null, OnSettingChanged));

        public static readonly DependencyProperty TableNameProperty =
            DependencyProperty.RegisterAttached("TableName", typeof(string), typeof(GridViewColumnCollection), new PropertyMetadata(null, OnSettingChanged));

        public static readonly DependencyProperty ColumnsSourceProperty =
            DependencyProperty.RegisterAttached("ColumnsSource", typeof(object), typeof(GridViewColumnCollection), new PropertyMetadata(null, OnSettingChanged));

        public static readonly DependencyProperty UDFItemsProperty =
            DependencyProperty.RegisterAttached("UDFItems", typeof(UDFITems), typeof(GridViewColumnCollection), new PropertyMetadata(null, OnSettingChanged));

        private static readonly DependencyProperty BehaviourProperty =
            DependencyProperty.RegisterAttached("Behaviour", typeof(GridViewColumnCollectionBehaviour), typeof(GridViewColumnCollection), new PropertyMetadata(null));

        public static Data.Model.ColumnManager.ColumnManager GetColumnManager(DependencyObject obj) => (Data.Model.ColumnManager.ColumnManager)obj.GetValue(ColumnManagerProperty);

        public static void SetColumnManager(DependencyObject obj, Data.Model.ColumnManager.ColumnManager value) => obj.SetValue(ColumnManagerProperty, value);

        public static string GetTableName(DependencyObject obj) => (string)obj.GetValue(TableNameProperty);

        public static void SetTableName(DependencyObject obj, string value) => obj.SetValue(TableNameProperty, value);

        public static object GetColumnsSource(DependencyObject obj) => obj.GetValue(ColumnsSourceProperty);

        public static void SetColumnsSource(DependencyObject obj, object value) => obj.SetValue(ColumnsSourceProperty, value);

        public static UDFITems GetUDFItems(DependencyObject obj) => (UDFITems)obj.GetValue(UDFItemsProperty);

        public static void SetUDFItems(DependencyObject obj, UDFITems value) => obj.SetValue(UDFItemsProperty, value);

        private static void OnSettingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var gridView = d as GridView;
            if (gridView == null)
                return;

            var behaviour = (GridViewColumnCollectionBehaviour)gridView.GetValue(BehaviourProperty);
            if (behaviour == null)
            {
                behaviour = new GridViewColumnCollectionBehaviour(gridView);
                gridView.SetValue(BehaviourProperty, behaviour);
            }

            behaviour.Initialize();
        }
    }
}
