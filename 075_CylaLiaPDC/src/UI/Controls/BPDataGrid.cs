/*
 * Keeps a WPF DataGrid's columns in step with a list of column declarations held in ColumnsSource,
 * and adds an adorner that hosts one element over another. The behaviour subscribes to the grid's
 * Loaded and ColumnDisplayIndexChanged events in its constructor. Once the grid has loaded and
 * ColumnsSource holds ICustomColumnDeclaration items, CreateColumns links existing columns to
 * matching declarations, generates columns for the rest and orders them by declared Position.
 * After that, reordering in the grid writes each display index back into the declarations, and
 * declaration change notifications update column visibility or display index. DisplayAdorner
 * measures, arranges and exposes a single child as both its logical and visual child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace CylaLia.PDC.UI.Controls
{
    /// <summary>
    /// Attaches to one DataGrid for its whole life. Columns declared on the grid are kept, and
    /// generated columns are tracked separately so they can be removed and rebuilt.
    /// </summary>
    public class DataGridColumnCollectionBehaviour
    {
        private object columnsSource;
        private DataGrid grid;
        /// <summary>
        /// Set only when a CreateColumns pass has actually run. Until then, display-index changes
        /// in the grid are not written back.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// True while Grid_ColumnDisplayIndexChanged writes positions back, so Info_PropertyChanged
        /// does not move columns during that pass.
        /// </summary>
        private bool Changing = false;

        public object UDFItems;

        /// <summary>
        /// Columns are not built here; the Loaded handler builds them, because CreateColumns does
        /// nothing before the grid is loaded.
        /// </summary>
        public DataGridColumnCollectionBehaviour(DataGrid control)
        {
            this.grid = control;
            this.grid.Loaded += Grid_Loaded;
            this.grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
        }

        /// <summary>
        /// Walks a snapshot of the columns from the highest DisplayIndex down and stores each
        /// column's current index as its position, both as an attached value and in its declaration
        /// if it has one. Example: after a drag leaves a column at index 1, its declaration's
        /// Position becomes 1.
        /// </summary>
        private void Grid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            if (this.initialized)
            {
                this.Changing = true;
                try
                {
                    foreach (DataGridColumn column in this.grid.Columns.OrderByDescending(p => p.DisplayIndex).ToArray())
                    {
                        SetPosition(column, column.DisplayIndex);
                    }
                }
                finally
                {
                    this.Changing = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the columns once the grid is loaded. Any ColumnsSource assigned before this
        /// point produced no columns yet.
        /// </summary>
        internal void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var cv = CollectionViewSource.GetDefaultView(this.columnsSource);
            this.CreateColumns(cv);
        }

        /// <summary>
        /// The setter always runs ColumnsSourceChanged, even when the same object is assigned
        /// again, so generated columns are cleared and rebuilt each time.
        /// </summary>
        public object ColumnsSource
        {
            get { return this.columnsSource; }
            set
            {
                object oldValue = this.columnsSource;
                this.columnsSource = value;
                ColumnsSourceChanged(oldValue, this.columnsSource);
            }
        }


        /// <summary>
        /// Removes only the generated columns tracked in CustomColumns and leaves columns declared
        /// on the grid. On the first call the list is null, so it is created instead, and after any
        /// call the list exists and is empty.
        /// </summary>
        private void ClearCustomColumns()
        {
            if (this.CustomColumns != null)
            {
                foreach (var item in this.CustomColumns)
                {
                    this.grid.Columns.Remove(item);
                }
                this.CustomColumns.Clear();
                return;
            }
            this.CustomColumns = new List<DataGridColumn>();
        }

        /// <summary>
        /// Clears generated columns, moves the view handlers from the old source to the new one,
        /// then builds columns for the new source. Before the grid is loaded the build step does
        /// nothing, and Grid_Loaded repeats it.
        /// </summary>
        private void ColumnsSourceChanged(object oldValue, object newValue)
        {
            if (this.grid != null)
            {
                ClearCustomColumns();
                if (oldValue != null)
                {
                    ICollectionView cvOld = CollectionViewSource.GetDefaultView(oldValue);
                    if (cvOld != null)
                    {
                        RemoveHandlers(cvOld);
                    }
                }
                if (newValue != null)
                {
                    ICollectionView cvNew = CollectionViewSource.GetDefaultView(newValue);
                    if (cvNew != null)
                    {
                        AddHandlers(cvNew);
                        CreateColumns(cvNew);
                    }
                }
            }
        }

        private void AddHandlers(ICollectionView collectionView)
        {
        }

        /// <summary>
        /// Mirrors changes in the source collection onto the grid. Source indexes are used directly
        /// as grid column indexes.
        /// </summary>
        private void ColumnsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.grid == null)
            {
                return;
            }
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Each new declaration becomes a column at NewStartingIndex + i. Example: two
                    // items added at index 3 are inserted at grid indexes 3 and 4.
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        var newItem = CreateColumn(e.NewItems[i]);

                        CustomColumns.Add(newItem);

                        this.grid.Columns.Insert((int)(e.NewStartingIndex + i), newItem);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // RemoveAt uses the same index every time because each removal shifts the
                    // following columns down by one.
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        this.grid.Columns.RemoveAt(e.OldStartingIndex);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        DataGridColumn newItem = CreateColumn(e.NewItems[i]);
                        this.grid.Columns[e.NewStartingIndex + i] = newItem;
                    }
                    break;
                // A reset discards every generated column and builds the whole set again.
                case NotifyCollectionChangedAction.Reset:
                    {
                        ClearCustomColumns();
                        CreateColumns(sender as ICollectionView);
                    }
                    break;
                default:
                    break;
            }
        }

        private void RemoveHandlers(ICollectionView collectionView)
        {
        }

        /// <summary>
        /// Stores the declaration and its position on the column as attached values, turns off
        /// sorting and copies the visibility. Unsubscribing before subscribing means repeated
        /// registration of the same declaration leaves one handler. A null column, which
        /// CreateColumn returns for unsupported types, is ignored.
        /// </summary>
        private void RegisterInfo(DataGridColumn column, ICustomColumnDeclaration info)
        {
            if (column != null)
            {
                CustomColumnInfo.SetColumnInfo(column, info);
                CustomColumnInfo.SetPosition(column, info.Position);
                column.CanUserSort = false;
                info.PropertyChanged -= this.Info_PropertyChanged;
                info.PropertyChanged += this.Info_PropertyChanged;
                column.Visibility = info.Visibility ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Linear search comparing declarations by reference. Returns the first matching column, or
        /// null.
        /// </summary>
        private DataGridColumn GetColumnByInfo(ICustomColumnDeclaration info)
        {
            foreach (DataGridColumn column in this.grid.Columns)
            {
                if (GetInfo(column) == info)
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>
        /// Reacts to two property names. Visibility updates the matching column. DisplayIndex moves
        /// the column to the declaration's Position unless a write-back is in progress, and any
        /// exception from that move, such as no matching column or an out-of-range index, is
        /// discarded.
        /// </summary>
        private void Info_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ICustomColumnDeclaration info = sender as ICustomColumnDeclaration;
            if (info != null)
            {
                switch (e.PropertyName)
                {
                    case "Visibility":
                        {
                            DataGridColumn column = GetColumnByInfo(info);
                            if (column != null)
                            {
                                column.Visibility = info.Visibility ? Visibility.Visible : Visibility.Collapsed;
                            }
                        }
                        break;
                    case "DisplayIndex":
                        {
                            if (!Changing)
                                try
                                {
                                    GetColumnByInfo(info).DisplayIndex = info.Position;
                                }
                                catch
                                {
                                }
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Used for double declarations. The converter is looked up by key from the grid's
        /// resources, and FindResource throws if no resource with that key is found.
        /// </summary>
        private DataGridColumn GetNumberColumn(ICustomColumnDeclaration info)
        {
            return new DataGridTextColumn()
            {
                Visibility = info.Visibility ? Visibility.Visible : Visibility.Collapsed,
                Header = info.HeaderText,
                Binding = new System.Windows.Data.Binding(info.Binding) { Converter = grid.FindResource("QuantityConveter") as System.Windows.Data.IValueConverter, Mode = System.Windows.Data.BindingMode.TwoWay }
            };
        }
        /// <summary>
        /// Used for int declarations: a plain text column with a two-way binding and no converter.
        /// </summary>
        private DataGridColumn GetIntegerColumn(ICustomColumnDeclaration info)
        {
            return new DataGridTextColumn()
            {
                Visibility = info.Visibility ? Visibility.Visible : Visibility.Collapsed,
                Header = info.HeaderText,
                Binding = new System.Windows.Data.Binding(info.Binding) { Mode = System.Windows.Data.BindingMode.TwoWay }
            };
        }
        /// <summary>
        /// Used for DateTime declarations, with a two-way binding on the declared path.
        /// </summary>
        private DataGridColumn GetDateColumn(ICustomColumnDeclaration info)
        {
            return new DataGridDateColumn
            {
                Visibility = info.Visibility ? Visibility.Visible : Visibility.Collapsed,
                Header = info.HeaderText,
                Binding = new System.Windows.Data.Binding(info.Binding) { Mode = System.Windows.Data.BindingMode.TwoWay }
            };
        }
        private DataGridColumn GetStringColumn(ICustomColumnDeclaration info)
        {
            return new DataGridTextColumn()
            {
                Visibility = info.Visibility ? Visibility.Visible : Visibility.Collapsed,
                Header = info.HeaderText,
                Binding = new System.Windows.Data.Binding(info.Binding) { Mode = System.Windows.Data.BindingMode.TwoWay }
            };
        }

        /// <summary>
        /// Used for string declarations that carry ValidValues. Each item supplies the stored value
        /// through Item1 and the shown text through Item2.
        /// </summary>
        private DataGridColumn GetComboBoxColumn(ICustomColumnDeclaration info)
        {
            return new DataGridComboBoxColumn()
            {
                Visibility = info.Visibility ? Visibility.Visible : Visibility.Collapsed,
                Header = info.HeaderText,
                SelectedValueBinding = new System.Windows.Data.Binding(info.Binding) { Mode = System.Windows.Data.BindingMode.TwoWay },
                SelectedValuePath = "Item1",
                DisplayMemberPath = "Item2",
                ItemsSource = info.ValidValues
            };
        }

        /// <summary>
        /// Chooses the column kind from the declared Type. A string gives a text column, or a combo
        /// box when ValidValues is not null; DateTime gives a date column; double gives a number
        /// column with the converter; int gives an integer column. Any other type, or an object
        /// that is not a declaration, yields null.
        /// </summary>
        private DataGridColumn CreateColumn(object columnSource)
        {
            DataGridColumn newColumn = null;
            ICustomColumnDeclaration info = columnSource as ICustomColumnDeclaration;
            if (info == null)
            {
                return newColumn;
            }
            if (info.Type == typeof(string))
            {
                if (info.ValidValues == null)
                {
                    newColumn = this.GetStringColumn(info);
                }
                else
                {
                    newColumn = this.GetComboBoxColumn(info);
                }
            }
            if (info.Type == typeof(DateTime))
            {
                newColumn = this.GetDateColumn(info);
            }
            if (info.Type == typeof(double))
            {
                newColumn = this.GetNumberColumn(info);
            }
            if (info.Type == typeof(int))
            {
                newColumn = this.GetIntegerColumn(info);
            }


            this.RegisterInfo(newColumn, info);


            return newColumn;
        }

        /// <summary>
        /// True for any column with a declaration attached, including columns registered as
        /// hard-coded by RegisterColumns.
        /// </summary>
        private bool IsCustom(DataGridColumn column)
        {
            return CustomColumnInfo.GetColumnInfo(column) != null;
        }

        private ICustomColumnDeclaration GetInfo(DataGridColumn column)
        {
            return CustomColumnInfo.GetColumnInfo(column);
        }

        private int GetPosition(DataGridColumn column)
        {
            return CustomColumnInfo.GetPosition(column);
        }

        /// <summary>
        /// Writes the position to both the declaration, when present, and the attached value so the
        /// two stay equal.
        /// </summary>
        private void SetPosition(DataGridColumn column, int position)
        {
            var columnInfo = GetInfo(column);
            if (columnInfo != null)
                columnInfo.Position = position;
            CustomColumnInfo.SetPosition(column, position);
        }

        /// <summary>
        /// Adds the grid's existing columns to the source as hard-coded descriptors, then builds
        /// the generated columns.
        /// </summary>
        public void Initialize()
        {
            RegisterColumns(this.grid.Columns);
            var cv = CollectionViewSource.GetDefaultView(this.columnsSource);
            this.CreateColumns(cv);
        }

        /// <summary>
        /// ColumnsSource must be an IList of ColumnDescriptor, or the Any call fails on null. Each
        /// grid column whose attached name matches no DbKey in the list is added as a string
        /// descriptor with its header text and current position. The descriptor is marked
        /// hard-coded so CreateColumns links it and does not generate a second column.
        /// </summary>
        private void RegisterColumns(IEnumerable<DataGridColumn> columns)
        {
            var source = this.columnsSource as IList<Data.Model.ColumnManager.ColumnDescriptor>;
            foreach (var column in columns)
            {
                var info = GetInfo(column);
                if (!source.Any(p => p.DbKey == column.GetValue(CustomColumnInfo.NameProperty) as string))
                {
                    Data.Model.ColumnManager.ColumnDescriptor c = new Data.Model.ColumnManager.ColumnDescriptor(column.GetValue(CustomColumnInfo.NameProperty) as string, typeof(string), column.Header.ToString(), GetPosition(column), null);
                    c.hardCoded = true;
                    RegisterInfo(column, c);
                    source.Add(c);
                }
            }
        }

        /// <summary>
        /// Holds only generated columns; ClearCustomColumns creates it on first use.
        /// </summary>
        private List<DataGridColumn> CustomColumns;
        private void CreateColumns(ICollectionView collectionView)
        {
            // Does nothing until the grid has loaded and ColumnsSource holds descriptions.
            // Grid_Loaded calls this again at that point.
            if (grid.IsLoaded && columnsSource is IEnumerable<ICustomColumnDeclaration>)
            {
                List<DataGridColumn> newColunms = new List<DataGridColumn>();
                ClearCustomColumns();

                // Links each column already in the grid to the first declaration whose Binding
                // equals the column's attached name.
                foreach (DataGridColumn column in this.grid.Columns)
                {
                    newColunms.Add(column);

                    var name = CustomColumnInfo.GetName(column);

                    var info = (columnsSource as IEnumerable<ICustomColumnDeclaration>).FirstOrDefault(p => p.Binding == name);

                    if (info != null)
                        this.RegisterInfo(column, info);
                }

                // Hard-coded declarations are skipped because their columns already exist in the
                // grid.
                foreach (var item in (columnsSource as IEnumerable<ICustomColumnDeclaration>).Where(p => !p.hardCoded))
                {
                    DataGridColumn newColumn = this.CreateColumn(item);
                    if (newColumn != null)
                    {
                        newColunms.Add(newColumn);
                        CustomColumns.Add(newColumn);
                        grid.Columns.Add(newColumn);
                    }
                }

                // Descriptions are walked from the highest Position down, and display indexes are
                // handed out from the number of matching columns - 1 downwards. Example: positions 9, 5 and 2 receive
                // display indexes 2, 1 and 0. The index only decreases when a matching column
                // exists.
                var qww = (columnsSource as IEnumerable<ICustomColumnDeclaration>).OrderByDescending(p => p.Position).ToArray();

                int index = qww.Count(p => this.GetColumnByInfo(p) != null) - 1;
                foreach (var item in qww)
                {
                    var e = this.GetColumnByInfo(item);
                    if (e != null)
                    {
                        e.DisplayIndex = index;
                        index--;
                    }
                }

                // Writes each final display index back as the position. As a result, declared
                // positions become the contiguous range 0 to column count minus one.
                foreach (var item in grid.Columns)
                {
                    this.SetPosition(item, item.DisplayIndex);
                }
                // From here on, column moves made in the grid are recorded into the declarations.
                initialized = true;
            }
        }
        /// <summary>
        /// SingleOrDefault throws when two columns share the same attached name.
        /// </summary>
        private DataGridColumn GetColumnByName(string name)
        {
            return grid.Columns.SingleOrDefault(p => CustomColumnInfo.GetName(p) == name);
        }

        /// <summary>
        /// Comparison for ordering columns, returning -1 when a goes first. If either position is
        /// 0, the result is -1 only when both are 0 and a has no declaration; otherwise it is 1.
        /// Equal non-zero positions put the declared column later. Any other pair sorts by
        /// ascending position, so 3 against 5 gives -1.
        /// </summary>
        private int CompareGrid(DataGridColumn a, DataGridColumn b)
        {
            var posA = GetPosition(a);
            var posB = GetPosition(b);

            var isCustomA = this.IsCustom(a);
            var isCustomB = this.IsCustom(b);

            bool isPositionSetA = posA == 0;
            bool isPositionSetB = posB == 0;

            if (isPositionSetA || isPositionSetB)
            {
                if (isPositionSetA && isPositionSetB && !isCustomA)
                {
                    return -1;
                }
                if (isPositionSetA && isPositionSetB && !isCustomB)
                {
                    return 1;
                }
                return 1;
            }

            if (posA == posB)
            {
                if (isCustomA) return 1;
                if (isCustomB) return -1;
                return 1;
            }

            return posA.CompareTo(posB);

        }


    }



    /// <summary>
    /// Hosts one element on top of an adorned element and sizes it to the adorner's full area.
    /// </summary>
    public class DisplayAdorner : Adorner
    {
        UIElement child;

        public DisplayAdorner(UIElement element, UIElement adornedElement)
               : base(adornedElement)
        {

            this.child = element;

            // Logical Child --> For Using some Events And RelativeSource
            AddLogicalChild(element);

            // Visual Child --> fo Rendering
            AddVisualChild(element);
        }
        /// <summary>
        /// The child must be a UserControl; otherwise the cast yields null and setting Style
        /// throws.
        /// </summary>
        public void SetChildStyle(Style s)
        {

            (child as UserControl).Style = s;
        }

        //Methods to Measure and Arrange the child
        //These methods are called when the adoner is first rendered
        protected override Size MeasureOverride(Size constraint)
        {
            // The adorner asks for exactly the size its child wants.
            this.child.Measure(constraint);
            return child.DesiredSize;

        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The child is placed at the origin and fills the whole final size.
            this.child.Arrange(new Rect(finalSize));
            return finalSize;
        }

        /// <summary>
        /// Always reports one visual child, and GetVisualChild returns that child whatever index is
        /// passed.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return 1;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.child;
        }

        /// <summary>
        /// Builds a new one-item list on each call, so the only logical child reported is the
        /// hosted element.
        /// </summary>
        protected override System.Collections.IEnumerator LogicalChildren
        {
            get
            {
                ArrayList list = new ArrayList() { child };
                return list.GetEnumerator();
            }
        }

    }

}
