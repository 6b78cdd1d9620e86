/*
 * Gives named access to a bean's field values and child collections, and reads the bean's key. The
 * indexer looks a name up in FieldDictionary first, then in ChildDictionary, whose value selects
 * an entry in Childs whose current child is returned. Writes through the indexer reach fields
 * only. GetKey chooses the key field from DocumentType. Token can be read publicly but set only
 * within the assembly.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Structures;
using PostSharp.Patterns.Diagnostics;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace CylaLia.Core2.Beans
{
    [Log("detailed")]
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {

        private string _token;

        internal CoreInfo _info;

        private RowAddedDelegate rowAddedHandler;

        private RowDeleted_del rowDeletedHandler;

        private BeforeRowDeleted_del beforeRowDeletedHandler;

        protected string[] RelationHeaderPrpertyList;

        public Dictionary<string, ChildBeans> Childs;

        public Dictionary<string, string> ChildDictionary;

        public string TableName;  

        public string UDOCode;

        public GeneralData SAPdata;

        public GeneralDataParams SAPParams;

        private FieldDictionary _FieldDictionary;

        private GeneralDataParams addeddataParams;

        public UDOTypes DocumentType;

        protected IUDFItems _IUDFItems;

        private PropertyChangedEventHandler propertyChangedHandler;

        private PropertyChangingEventHandler propertyChangingHandler;

        private XDocument Xdeclaration;

        protected object addedKey;

        private long lastLogNumber;

        public void SetChangingFromUdo(bool value)
        {
            ChangingFromUdo = value;
            
        }

        /// <summary>
        /// A name found in both dictionaries always resolves to the field, because FieldDictionary
        /// is checked first.
        /// </summary>
        public dynamic this[string propName]
        {
            get
            {
                if (FieldDictionary.ContainsKey(propName))
                {
                    return FieldDictionary[propName].Value;
                }
                else
                {
                    // A name in ChildDictionary whose mapped key is absent from Childs still
                    // throws KeyNotFoundException, raised by the Childs lookup.
                    if (ChildDictionary.ContainsKey(propName)) return Childs[ChildDictionary[propName]].CurrentChild;
                    else throw new KeyNotFoundException();
                }
            }
            set
            {
                // Child names are read-only here, so assigning to a child name throws
                // KeyNotFoundException even though reading that name succeeds.
                if (FieldDictionary.ContainsKey(propName))
                {
                    FieldRepresentation Elementik = FieldDictionary[propName];
                    Elementik.Value = value;
                }
                else throw new KeyNotFoundException();
            }
        }

    
        public string Token {
          
            get
            {              
                return _token;
            }
            internal set { _token = value; }
        }
  
#region key
   internal string GetKey()
   {
       string Result;
        // Only UDOTypes.Document uses DocEntry. Every other document type falls through to Code.
        if (DocumentType == UDOTypes.Document) {
            // A non-string value is returned in its string form, and
            // FieldDictionary throws if the bean has no DocEntry field. A null value comes back as
            // null.
            Result = FieldDictionary["DocEntry"].Value?.ToString();
        }
        else
        {
            // The direct cast throws InvalidCastException if the stored value is not a string, and
            // FieldDictionary throws if the bean has no Code field. A null value comes back as null.
            Result = (string)FieldDictionary["Code"].Value;
        }
        
        return Result;
   }
#endregion key
    }//EOC UDOBean
}
