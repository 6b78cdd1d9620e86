/*
 * Holds one MRP document: its header fields, its lines, and links to parent and child documents,
 * all exposed through IDoc. The constructor gives each list an empty instance, so callers can add
 * links and lines at once without null checks. Property-change notification is raised only when
 * OnPropertyChanged is called explicitly; none of the setters raise it.
 */
using CylaLia.ProcessForce.API.Costing.New;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public class BaseDocument : IDoc, INotifyPropertyChanged
    {
        public BaseDocument()
        {
            ParentDocuments = new List<IDoc>();
            ChildDocuments = new List<IDoc>();
            Lines = new List<IDocLine>();
            // Every new document starts as a draft until a caller sets Draft to false.
            Draft = true;
        }
        public List<IDoc> ParentDocuments { get; set; }
        public List<IDoc> ChildDocuments { get; set; }
        public string CardCode { get; set; }
        public string ForecastName { get; set; }
        public int DocEntry { get; set; }
        public string DocType { get; set; }
        public Data.Source Source { get; set; }
        public bool Draft { get; set; }
        public List<IDocLine> Lines { get; set; }
        public int DocNum { get; set; }
        public DateTime ReleaseDate { get; set; }
        public string Address { get; set; }
        public string Classification { get; set; }
        public string IdentifierName { get; set; }
        public string Key { get; set; }
        public string InventoryUoM { get; set; }
        public string InvntUoMCode { get; set; }
        public string InvntUoMGroupName { get; set; }

        public RecomendationArg CreationArguments { get; set; }

        public ItemWhsKey CompareKey { get; set; }

        /// <summary>
        /// Handlers are kept in this private delegate so OnPropertyChanged can invoke them
        /// directly; removing the last handler leaves it null.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value); }
            remove { _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value); }
        }
        public void OnPropertyChanged(string name)
        {
            // Raising is skipped when no handler is subscribed, and the name passed in goes
            // unchecked against real property names.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
