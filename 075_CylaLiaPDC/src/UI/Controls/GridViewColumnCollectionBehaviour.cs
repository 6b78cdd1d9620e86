/*
 * Keeps a WPF GridView's columns in step with a list of ColumnDescriptor objects and a set of UDF
 * items read from attached properties on the view. The first time both sources are available, on a
 * change to the column collection or an explicit call, Initialize builds bound columns for the UDF
 * items and attaches descriptors to the columns already on the view. It then applies visibility
 * and sorts by descriptor Position. After that, descriptor property changes hide, show or reorder
 * columns, and column moves made outside this class are written back into the descriptors'
 * positions. Hidden columns are taken out of the view and kept in a side list, and collection
 * changes needed while a CollectionChanged event is being handled are queued on the dispatcher.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Model.ColumnManager;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.DataGrid.Utils;
using CylaLia.PDC.UI.Converters;

namespace CylaLia.PDC.UI.Controls
{
    public class GridViewColumnCollectionBehaviour
    {
    #region const
        private GridView gridView;
        /// <summary>
        /// True while this class itself adds, removes or moves columns, so
        /// Columns_CollectionChanged skips Initialize and does not treat those moves as outside
        /// moves; actions queued on the dispatcher run after it has been cleared.
        /// </summary>
        private bool InternalAction = false;
        /// <summary>
        /// Set once Initialize has passed its source check and before any work, so collection
        /// events raised by the initialisation itself cannot start it again.
        /// </summary>
        private bool Initialized = false;
        /// <summary>
        /// True only while Columns_CollectionChanged runs; while set, changes to Columns are queued
        /// on the dispatcher rather than made inside the collection's own change notification.
        /// </summary>
        private bool AddingColumnMode = false;

        #region Source getters
        /// <summary>
        /// Looked up on every access and not cached: a column manager with a non-empty table name
        /// takes precedence, otherwise the attached ColumnsSource is used, yielding null when that
        /// value is not a List&lt;ColumnDescriptor&gt;.
        /// </summary>
        private List<ColumnDescriptor> columnsSource
        {
            get
            {
                if (gridView == null)
                    return null;

                var manager = PDC.UI.Controls.GridViewColumnCollection.GetColumnManager(gridView);
                var tableName = GridViewColumnCollection.GetTableName(gridView);
                if (manager!=null && !string.IsNullOrEmpty(tableName))
                    return manager.GetColumnSource(tableName);

                return GridViewColumnCollection.GetColumnsSource(gridView) as List<ColumnDescriptor>;
            }
        }

        private UDFITems udfItems
        {
            get
            {
                if (gridView == null)
                    return null;
                return GridViewColumnCollection.GetUDFItems(gridView);
            }
        }
        #endregion
        /// <summary>
        /// Columns whose descriptor has Visibility false; they are removed from gridView.Columns
        /// but kept here with their descriptor attached so they can be put back.
        /// </summary>
        private List<GridViewColumn> invisibleColumns = new List<GridViewColumn>();
        #endregion

        #region Constructor
        /// <summary>
        /// Only subscribes; nothing is built until Initialize succeeds, which the first outside
        /// change to the columns will attempt.
        /// </summary>
        public GridViewColumnCollectionBehaviour(GridView gridView)
        {
            this.gridView = gridView;
            gridView.Columns.CollectionChanged += Columns_CollectionChanged;
        }
        #endregion

        /// <summary>
        /// Initialize is a no-op until this is true, and since Initialized is not set on failure,
        /// each later outside collection change retries.
        /// </summary>
        private bool IsFullyAssigned()
        {
            return udfItems != null && columnsSource != null;
        }

        #region Initialization

        public void Initialize()
        {
            if (Initialized)
                return;

            if (!IsFullyAssigned())
                return;
            Initialized = true;
            try
            {
                InternalAction = true;

                // With descriptors already present, the existing ones are reused; with an empty
                // source, every UDF item gets a new descriptor in the else branch.
                if (this.columnsSource !=null && this.columnsSource.Count>0)
                {
                    var viewColumns = GenerateGrdiViewColumnsAndAttachExisting(); //are all the columns that were not defined to be shown hardcoded

                    // Hardcoded descriptors are matched by name to the columns declared on the
                    // view before the duplicate check below looks at attached descriptors.
                    AssignExistsingColumns();


                    foreach (var item in viewColumns)
                    {

                        var ci = item.GetColumnInfo();

                        // Skips a generated column whose descriptor is already attached to a
                        // column in the view.
                        if (gridView.Columns.Any(p => p.GetColumnInfo() == ci))
                            continue;



                        // Inside a collection change notification the add is queued, so it happens
                        // after this method has returned.
                        if (AddingColumnMode)
                        {
                            gridView.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                gridView.Columns.Add(item);
                            }));
                        }
                        else
                        {
                            gridView.Columns.Add(item);
                        }


                    }

                    // Any view column still without a descriptor, such as a declared column whose
                    // name matched no hardcoded descriptor, gets one built from its name and
                    // header.
                    if (gridView.Columns.Any(p => p.GetColumnInfo() == null))
                    {
                        SerializeExistingColumns();
                    }
                }
                else
                {
                    // Every UDF item gets a new descriptor appended to columnsSource, positioned
                    // at the view's column count at creation; no column is added until later, so
                    // with three declared columns each new descriptor gets Position 3.
                    var viewColumns = GenerateGrdiViewColumns();
                    SerializeExistingColumns();
                    
                    foreach (var item in viewColumns)
                    {

                        var ci = item.GetColumnInfo();
                        // The duplicate check sits inside the queued action so it sees the
                        // collection as it is when the add actually runs.
                        if (AddingColumnMode)
                        {
                            gridView.Dispatcher.BeginInvoke(new Action(() =>
                           {
                               if (gridView.Columns.Any(p => p.GetColumnInfo() == ci))
                                   return;
                               gridView.Columns.Add(item);
                           }));
                        }
                        else
                        {
                            if (gridView.Columns.Any(p => p.GetColumnInfo() == ci))
                                continue;
                            gridView.Columns.Add(item);
                        }


                    }


                }
                
                
                // Visibility is applied before handlers are attached, so descriptors hidden from
                // the start are removed without going through Item_PropertyChanged.
                RefreshVisibility();
                Sort();
                
                InitializeHandlers();
                
                var columnBehaviours =GridViewColumnCollection.GetColumnManager(gridView);
                if (columnBehaviours != null)
                {
                    var tableName = GridViewColumnCollection.GetTableName(gridView);
                    columnBehaviours.SetColumnSource(tableName);
                }
                    
                
            }
            finally
            {
                InternalAction = false;
            }

        }

        /// <summary>
        /// Runs once per successful Initialize, so only descriptors in columnsSource at that point,
        /// including the ones just created for UDF items and declared columns, reach
        /// Item_PropertyChanged; each is wrapped in Xceed's WeakEventHandler rather than attached
        /// directly.
        /// </summary>
        private void InitializeHandlers()
        {
            foreach (var item in columnsSource)
            {
                var weakPropertyChangedHandler = new PropertyChangedEventHandler(new WeakEventHandler<PropertyChangedEventArgs>((sender, args) => Item_PropertyChanged(sender, args)).Handler);
                item.PropertyChanged += weakPropertyChangedHandler;

            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Only "Visibility" and "Position" are acted on. For Visibility the column is searched
        /// first among shown columns, then among hidden ones, and the first match is toggled; a
        /// descriptor with no column changes nothing. InternalAction is set only for Visibility, so
        /// the moves Sort makes after a Position change reach Columns_CollectionChanged as outside
        /// moves.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "Visibility")
                {

                    InternalAction = true;
                    var info = sender as ColumnDescriptor;
                    foreach (var column in gridView.Columns)
                    {
                        if (column.GetColumnInfo() == info)
                        {
                          ChangeVisibility(info,column);
                          return;
                        }
                    }
                    foreach (var column in invisibleColumns)
                    {
                        if (column.GetColumnInfo() == info)
                        {
                           ChangeVisibility(info, column);
                            return;
                        }
                    }
                }

                if (e.PropertyName == "Position")
                {
                    Sort();


                }
            }
            finally
            {
                InternalAction = false;
            }
        }

        /// <summary>
        /// Stable ordering by Position, with 99 for columns without a descriptor, so those follow
        /// any position below 99 and keep their relative order. Each column is moved into slot i,
        /// and its index is looked up again each time because earlier moves shift it. Example:
        /// [A(2), B(0), C(1)] sorts to [B, C, A]; B moves from 1 to 0 giving [B, A, C], C moves
        /// from 2 to 1 giving [B, C, A], A is already in place.
        /// </summary>
        public void Sort()
        {


            if (!AddingColumnMode)
            {
                var sorted = gridView.Columns.OrderBy(p => p.GetColumnInfo() != null ? p.GetColumnInfo().Position : 99).ToArray();
                int i = 0;
                foreach (var item in sorted)
                {
                    int oldIndex = gridView.Columns.IndexOf(item);
                    if (oldIndex != i)
                        gridView.Columns.Move(oldIndex, i);
                    i++;
                }
            }
            else
            {
                // Queued when called during a collection change so the moves do not happen inside
                // that notification.
                gridView.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var sorted = gridView.Columns.OrderBy(p => p.GetColumnInfo() != null ? p.GetColumnInfo().Position : 99).ToArray();
                    int i = 0;
                    foreach (var item in sorted)
                    {
                        int oldIndex = gridView.Columns.IndexOf(item);
                        if (oldIndex != i)
                            gridView.Columns.Move(oldIndex, i);
                        i++;
                    }
                }));
            }
             
        }
        /// <summary>
        /// Visibility true takes the column off the hidden list and appends it to the view; false
        /// does the reverse. Both branches check membership first, so repeating the same value
        /// changes nothing, and a shown column lands at the end without being reordered here.
        /// </summary>
        private void ChangeVisibility(ColumnDescriptor info,GridViewColumn column)
        {
            if (info.Visibility)
            {
                if (invisibleColumns.Contains(column))
                    invisibleColumns.Remove(column);


                if (!gridView.Columns.Contains(column))
                    gridView.Columns.Add(column);
            }
            else
            {

                if (!invisibleColumns.Contains(column))
                    invisibleColumns.Add(column);


                if (gridView.Columns.Contains(column))
                    gridView.Columns.Remove(column);

            }
        }
        /// <summary>
        /// Snapshots with ToArray because both collections change inside the loops. Columns without
        /// a descriptor are never hidden, and re-shown columns are appended, so the closing Sort
        /// restores their positions.
        /// </summary>
        private void RefreshVisibilityInternal()
        {
            foreach (var column in gridView.Columns.Where(p => p.GetColumnInfo() != null && !p.GetColumnInfo().Visibility).ToArray())
            {
                gridView.Columns.Remove(column);
                invisibleColumns.Add(column);
            }            
            foreach (var column in invisibleColumns.Where(p => p.GetColumnInfo() != null  && p.GetColumnInfo().Visibility).ToArray())
            {
                
                invisibleColumns.Remove(column);
                gridView.Columns.Add(column);
            }
            Sort();
        }
        /// <summary>
        /// Same deferral rule as Sort: queued when running inside Columns_CollectionChanged,
        /// immediate otherwise.
        /// </summary>
        private void RefreshVisibility()
        {
            if (AddingColumnMode)
            {
                gridView.Dispatcher.BeginInvoke(new Action(() =>
                {
                    RefreshVisibilityInternal();
                }));
            }
            else
            {
                RefreshVisibilityInternal();
            }


            
        }


        #endregion

        #region AssignSource
        /// <summary>
        /// Each hardcoded descriptor goes to the first view column with the same name; descriptors
        /// without a matching column stay unattached, and hidden columns in invisibleColumns are
        /// not searched.
        /// </summary>
        public void AssignExistsingColumns()
        {
            foreach (var item in this.columnsSource.Where(p => p.hardCoded))
            {
                var gridViewColumn = gridView.Columns.FirstOrDefault(p => p.GetName() == item.Name);
                if (gridViewColumn != null)
                {
                    gridViewColumn.SetColumnInfo(item);
                }
            }
        }

        /// <summary>
        /// Columns with no ColumnDescriptor attached are skipped but still take an index.
        /// Positions follow view order, so three columns get 0, 1 and 2.
        /// </summary>
        private void CollectPositions()
        {
            int position = 0;
            foreach (var item in gridView.Columns)
            {
                var descriptor = item.GetColumnInfo() as ColumnDescriptor;
                if (descriptor != null)
                    descriptor.Position = position;
                position++;
            }
        }
        #endregion

        /// <summary>
        /// Builds a hardcoded, visible, string-typed descriptor for each view column lacking one,
        /// from its name, its Header when that is a string (otherwise null) and its current index.
        /// It is stored and attached only when no existing descriptor's DbKey equals the column's
        /// name; otherwise the column stays without a descriptor. Returns the descriptors added.
        /// </summary>
        private List<ColumnDescriptor> SerializeExistingColumns()
        {
            List<ColumnDescriptor> added = new List<ColumnDescriptor>();
            foreach (var item in gridView.Columns)
            {
                if (item.GetColumnInfo() == null)
                {
                    var Name = item.GetName();
                    var headerText = item.Header as string;
                    var IsCustom = item.GetIsCustom();
                    var position = gridView.Columns.IndexOf(item);

                    ColumnDescriptor ci = new ColumnDescriptor(Name, typeof(string), headerText, position);
                    ci.HeaderText = headerText;
                    ci.Name = Name;
                    ci.hardCoded = true;
                    ci.Visibility = true;
                    if (!this.columnsSource.Any(p => p.DbKey == Name))
                    {
                        this.columnsSource.Add(ci);
                        item.SetColumnInfo(ci);
                        item.SetPosition(position);
                        added.Add(ci);
                    }


                }
            }
            return added;
        }



        #region GridViewColumns Generation

        /// <summary>
        /// Reuses non-hardcoded descriptors whose DbKey is a UDF key, then creates descriptors for
        /// UDF keys no descriptor holds yet. The KeyValuePair overload of CreateNewColumn appends
        /// each new descriptor to columnsSource, so later Any checks see it. Descriptors whose key
        /// is not among the UDF items get no column.
        /// </summary>
        private List<GridViewColumn> GenerateGrdiViewColumnsAndAttachExisting()
        {
            List<GridViewColumn> gridViewColumns = new List<GridViewColumn>();

            foreach (var column in columnsSource.Where(p=>!p.hardCoded))
            {             
                    if (udfItems.UDFItems.ContainsKey(column.DbKey)) //dynamically added column
                    {                      
                        var view = CreateNewColumn(column);
                        gridViewColumns.Add(view);
                    }
            }
            foreach (var item in udfItems.UDFItems)
            {
                if (!columnsSource.Any(p => p.DbKey == item.Key))
                {
                    var view = CreateNewColumn(item);
                    gridViewColumns.Add(view);
                }
            }
            return gridViewColumns;
        }

        /// <summary>
        /// Used when columnsSource is empty: every UDF item gets a new column and a new descriptor.
        /// </summary>
        private List<GridViewColumn> GenerateGrdiViewColumns()
        {
            List<GridViewColumn> gridViewColumns = new List<GridViewColumn>();

            if (udfItems != null)
            {
                foreach (var item in udfItems.UDFItems)
                {
                    var view = CreateNewColumn(item);
                    gridViewColumns.Add(view);
                }
            }


            return gridViewColumns;
        }



        #region Column Creation

        /// <summary>
        /// Keeps the descriptor's own Position and binding path, and does not add it to
        /// columnsSource because it already comes from there.
        /// </summary>
        private GridViewColumn CreateNewColumn(ColumnDescriptor item)
        {
            GridViewColumn column = new GridViewColumn()
            {
                Header = item.HeaderText,
                DisplayMemberBinding = GenerateBindingBase(item),
            };


            int position = item.Position;
            column.SetColumnInfo(item);
            column.SetIsCustom(true);
            column.SetPosition(position);
            return column;

        }
        /// <summary>
        /// Side effect: a new descriptor built from the UDF item is appended to columnsSource, with
        /// the binding kept as OriginalBinding and the view's current column count as its position.
        /// </summary>
        private GridViewColumn CreateNewColumn(KeyValuePair<string, UDFItem> item)
        {
            GridViewColumn column = new GridViewColumn();

            column.Header = item.Value.Description;
            column.DisplayMemberBinding = GenerateBindingBase(item);
            var index = this.gridView.Columns.Count;
            ColumnDescriptor ci = new ColumnDescriptor(udfItems,item.Value, index);
            ci.OriginalBinding = column.DisplayMemberBinding;
            columnsSource.Add(ci);
            column.SetColumnInfo(ci);
            column.SetIsCustom(true);
            column.SetPosition(index);
            return column;
        }


        #endregion

        /// <summary>
        /// Callers only pass descriptors whose DbKey was confirmed with ContainsKey. The UDF item's
        /// data type picks the converter: double gets QuantityConveter, DateTime gets
        /// DateConverter, anything else a plain binding on the descriptor's Binding path.
        /// </summary>
        private BindingBase GenerateBindingBase(ColumnDescriptor item)
        {
            var bindingPath = item.Binding;

            var converter = new QuantityConveter();
            
            var value = udfItems.UDFItems[item.DbKey];
            if (value.TypeOfData == typeof(double))
                return new Binding(bindingPath) { Converter = converter };


            if (value.TypeOfData == typeof(DateTime))
                return new Binding(bindingPath) { Converter = new DateConverter() };


            return new Binding(bindingPath);


        }
        /// <summary>
        /// The path points at the item's index in udfItems.Items, resolved against each row's data
        /// item; an item at index 3 gives "UDFItems.Items[3].Value". The index is fixed when the
        /// binding is made, and the converter choice matches the other overload.
        /// </summary>
        private BindingBase GenerateBindingBase(KeyValuePair<string, UDFItem> item)
        {
            var index = udfItems.Items.IndexOf(item.Value);
            var bindingPath = $"UDFItems.Items[{index}].Value";
     
            var converter = new QuantityConveter();
            if (item.Value.TypeOfData == typeof(double))
                return new Binding(bindingPath) { Converter = converter };


            if (item.Value.TypeOfData == typeof(DateTime))
                return new Binding(bindingPath) { Converter = new DateConverter() };


            return new Binding(bindingPath);


        }
        #endregion

        #region DependencyProperties

        public string DisplayMemberFormatMember { get; set; }


        public string DisplayMemberMember { get; set; }

        public string HeaderTextMember { get; set; }

        public string WidthMember { get; set; }

        public DataTemplateSelector CellTemplateSelector { get; set; }
        #endregion   
        /// <summary>
        /// AddingColumnMode is held for the whole handler so any collection change triggered from
        /// here is queued on the dispatcher; a change not made by this class first tries
        /// Initialize.
        /// </summary>
        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AddingColumnMode = true;
            try
            {
                if (!InternalAction)
                    Initialize();

                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    var item = e.NewItems[0] as GridViewColumn;
                    var ci = item.GetColumnInfo();
                }
                if (!InternalAction)
                {
                    // A move made outside this class rewrites every descriptor's Position from the
                    // new view order, then ResortColumns on the moved column's descriptor is
                    // queued, skipped through ?. when that column has no descriptor.
                    if (e.Action == NotifyCollectionChangedAction.Move)
                    {
                        var item = e.OldItems[0] as DependencyObject;
                        CollectPositions();

                        var info = item.GetColumnInfo() as ColumnDescriptor;
                        gridView.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            info?.ResortColumns();

                        }));
                    }
                }
            }
            finally
            {
                this.AddingColumnMode = false;
            }

        }
    }
}
