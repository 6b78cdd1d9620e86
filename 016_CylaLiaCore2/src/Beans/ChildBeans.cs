/*
 * Holds the state of one child bean: flags, row bookkeeping, event subscriber lists and a
 * name-keyed indexer over its field values. The indexer reads or writes each field's Value through
 * FieldDictionary and accepts only names already present in it. Token comes from the owning bean
 * in BaseUdo, which must be set and be a UDOBean. The two protected events keep their subscribers
 * in private delegate fields, which code in this class can invoke directly.
 */
using CylaLia.Core2.Beans.Structures;
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        public bool MasterChild;

        internal int CurrentValue;
        
        internal RowManager RowManager;
        
        private PropertyChangedEventHandler valueChangedHandler;
        private PropertyChangingEventHandler valueChangingHandler;

        /// <summary>
        /// Subscribers are added to and removed from valueChangedHandler; ValueChanging does the
        /// same with valueChangingHandler.
        /// </summary>
        protected event PropertyChangedEventHandler ValueChanged
        {
            add { valueChangedHandler += value; }
            remove { valueChangedHandler -= value; }
        }
        protected event PropertyChangingEventHandler ValueChanging
        {
            add { valueChangingHandler += value; }
            remove { valueChangingHandler -= value; }
        }
        private FieldDictionary _FieldDictionary;
        private ChildBeans masterBean;

        /// <summary>
        /// Unknown names raise KeyNotFoundException on both get and set, so no new field is ever
        /// added through the indexer; the setter's catch rethrows the original exception unchanged.
        /// </summary>
        public object this[string propName]
        {
            get
            {
                if (FieldDictionary.ContainsKey(propName))
                {
                    return FieldDictionary[propName].Value;
                }
                else
                    throw new KeyNotFoundException();
            }
            set
            {
                try
                {
                    if (FieldDictionary.ContainsKey(propName))
                    {
                        var field = FieldDictionary[propName];
                        field.Value = value;
                    }
                    else { throw new KeyNotFoundException(); }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public string Token
        {
            get
            {
                // If BaseUdo is set but is not a UDOBean, the cast below yields null and reading
                // Token throws NullReferenceException instead.
                if (BaseUdo == null) throw new Exception("PLease Change Child Constructior");
                return (this.BaseUdo as UDOBean).Token;
            }
        }

        private int _u_lineNum;

        internal int originalMtxLine = -1;

        public bool NeedUpdate = false;
        public Dictionary<string, string> List_DynamicFields;
        /// <summary>
        /// UDSDeclaration and childBeans start as empty lists, while List_DynamicFields and Columns
        /// start as null.
        /// </summary>
        public List<UDSDeclaration> UDSDeclaration = new List<UDSDeclaration>();
        public string RowNumUDS;
        private BeforeRowDeleted beforeRowDeletedHandler;
        private RowDeleted rowDeletedHandler;
        private RowAddedDelegate rowAddedHandler;
        private IUDOBean _baseUdo;

        public bool RaiseEvents = true;
        private List<IUDOChildBean> childBeans = new List<IUDOChildBean>();
        public List<string> Columns;
        public bool RowAddedToCollection = false;
        public int CurrentPos;
        public IUDFItems _UDFItems;
    }
}
