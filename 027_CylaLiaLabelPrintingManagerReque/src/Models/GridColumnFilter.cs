using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using CylaLia.LabelPrinting.Manager.Requests.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    /// <summary>
    /// A value filter of one column of the requests grid: the column's values in the loaded requests, each ticked
    /// (shown) or not. The requests screen hides a row whose value is unticked in an enabled filter.
    /// </summary>
    public class GridColumnFilter : BindableBase
    {
        private readonly RequestsViewModel owner;
        private readonly PropertyInfo property;
        private bool isActive;

        public GridColumnFilter(string columnName, RequestsViewModel owner, Type entityType)
        {
            ColumnName = columnName;
            this.owner = owner;
            property = entityType.GetProperty(columnName);
            Collection = new ObservableCollection<FilterValue>();
            LoadCommand = new DelegateCommand(Load);
        }

        public string ColumnName { get; }

        /// <summary>The column's values (Key) and whether rows with each are shown (Value).</summary>
        public ObservableCollection<FilterValue> Collection { get; }

        /// <summary>Fills the values from the loaded requests, keeping the ticks of values already listed.</summary>
        public DelegateCommand LoadCommand { get; }

        /// <summary>True while some value is unticked (the header shows the filter as set).</summary>
        public bool IsActive
        {
            get => isActive;
            private set => SetProperty(ref isActive, value);
        }

        public bool FilterEnabled()
        {
            IsActive = Collection.Any(v => !v.Value);
            return IsActive;
        }

        public string getValue(object entity)
        {
            object value = property.GetValue(entity);
            return value == null ? null : value.ToString();
        }

        private void Load()
        {
            foreach (string value in owner.GetRequestFields(ColumnName))
            {
                if (Collection.All(v => v.Key != value))
                    Collection.Add(new FilterValue(value, this));
            }
        }

        internal void Changed()
        {
            FilterEnabled();
            owner.RefreshView();
        }

        public class FilterValue : BindableBase
        {
            private readonly GridColumnFilter filter;
            private bool value = true;

            public FilterValue(string key, GridColumnFilter filter)
            {
                Key = key;
                this.filter = filter;
            }

            public string Key { get; }

            public bool Value
            {
                get => value;
                set
                {
                    if (SetProperty(ref this.value, value))
                        filter.Changed();
                }
            }
        }
    }
}
