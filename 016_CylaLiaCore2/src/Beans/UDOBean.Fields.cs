/*
 * Holds the shared state of the abstract partial UDOBean: load, transaction and event flags,
 * matrix and removed-line data, dynamic fields, and row and field-change delegate types. The
 * constructor resets the error text, xml and original code to empty strings and clears the
 * structure info.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Structures;
using System.Xml.Linq;
using CylaLia.Core2.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.PrintLabels.Data;
using CylaLia.Core2.PrintLabels;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        public bool ChangingFromUdo = false;
        protected bool FirstLoad = false;
        internal bool DIMode = true;
        internal Dictionary<string, List<string>> MatrixInformation=null;
        /// <summary>
        /// Each entry pairs a string with an int, and the list starts empty, not null.
        /// </summary>
        internal List<Tuple<string, int>> RemovedLines = new List<Tuple<string, int>>();
        protected bool HasRelation = false;
        #region Methods

        

        /// <summary>
        /// The exact-type check means a subclass of UDFItem takes the else branch. There it is cast
        /// with 'as' to FieldRepresentation, so the item must be one or the property access throws.
        /// </summary>
        private bool IsTime(IUDFItem item)
        {
            if (item.GetType() == typeof(UDFItem))
            {
                return (item as UDFItem).time;
            }
            else
            {
                var item2 = item as FieldRepresentation;
                return item2.FieldInformation.SubType==FieldSubTypes.Time;
            }
        }
        #endregion

        #region c-tors
        /// <summary>
        /// Repeats the field initializer values, so xml and originalCode start empty rather than
        /// null and udoinformation stays null.
        /// </summary>
        protected UDOBean()
        {
            LoadedFromUI = false;
            _Error = "";
            InTransactionBeforeAddUpdate = false;
            udoinformation = null;
            xml = string.Empty;
            originalCode = string.Empty;
        }
        #endregion

        #region LoadXmlToUI


        /// <summary>
        /// Compares only the local name, so any XML namespace on the element is ignored.
        /// udoinformation must be assigned first, since it defaults to null.
        /// </summary>
        private bool IsUdoElement(XElement p) => p.Name.LocalName == udoinformation.UdoName;

        private bool IsUdoElementAlt(XElement p) => p.Name.LocalName == udoinformation.UdoName;
        #endregion

    }



    public abstract partial class UDOBean
    {
        #region Properties

        public bool RaiseEvents = true;
        public Dictionary<string, string> List_DynamicFields = new Dictionary<string, string>();
        public List<Core2.Beans.Structures.UDSDeclaration> UDSDeclaration = new List<Structures.UDSDeclaration>();

        #endregion Properties

        #region Implementation of IUDOBean

        protected enum SupporteMethod
        {
            Add,
            Update
        }
        /// <summary>
        /// Starts as Add until a subclass changes it.
        /// </summary>
        protected SupporteMethod SupportedMethod = SupporteMethod.Add;
        protected bool LoadedFromUI = false;
        protected string _Error = "";


        protected bool InTransactionBeforeAddUpdate = false;


        /// <summary>
        /// Technical structure of UDO
        /// </summary>
        internal UDOInfo udoinformation = null;



        #endregion Implementation of IUDOBean

        #region IUDOBean Members
        internal String xml;
        /// <summary>
        /// Code of the base object (OINV etc.)
        /// </summary>
        public string originalCode = string.Empty;

        public delegate void RowAddedDelegate(string objectName, int rowPos);

		public delegate void RowDeleted_del(string objectName);

		/// <summary>
		/// The out flag must be assigned by every handler before it returns.
		/// </summary>
		public delegate void BeforeRowDeleted_del(string objectName, int rowPos, out bool canel);

		/// <summary>
		/// Handlers receive the new value as object and must set the out flag.
		/// </summary>
		public delegate void BeforeFieldChangedDelegate(object newValue, out bool cancel);
        #endregion IUDOBean Members
    }
}
