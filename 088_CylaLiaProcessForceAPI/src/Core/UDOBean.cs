/*
 * Holds the state of a bean over a user-defined object: header fields, child bean collections,
 * handler switches and event delegates. SetHandlers turns field change handling on or off for the
 * header field dictionary and for each child's field dictionary. GetAsXMLSafe writes the header
 * and child rows into an XML string. Outside the new mechanism, or when the data manager is in UI
 * mode, it hands off to GetAsXMLIld instead.
 */
namespace CylaLia.ProcessForce.API.Core
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using CylaLia.ProcessForce.API.Core.InternalShema;
    using CylaLia.ProcessForce.API.Core.Structures;
    using CylaLia.ProcessForce.API.Core.Bulk;
    using NLog;
    using CylaLia.Core;
    using System.ComponentModel;
    using CylaLia.BaseLayer.Connection;
    using CylaLia.BaseLayer.Connection.Transactions;
    using System.Security.Policy;

    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        private bool isHandlerEnabled;
        protected bool Cancel;
        private string _token;
        private TransactiionContext _tcontext;
        private SupporteMethod? _originalSupportedMethod;
        protected List<BulkTransactionAction> _bulkHanlders;
        private static readonly NLog.Logger _timeLogger = NLog.LogManager.GetLogger("UDOBean");
        public bool ChangingFromUdo;
        protected bool FirstLoad;
        // A bean works through the DI API until it is loaded from a form (LoadFromForm clears it).
        internal bool DIMode = true;
        private RowAddedDelegate rowAddedHandler;
        private RowDeleted_del rowDeletedHandler;
        private BeforeRowDeleted_del beforeRowDeletedHandler;
        private string _U_PFVersion;
        private string _U_PFDBVersion;
        internal Dictionary<string, List<string>> MatrixInformation;
        internal List<Tuple<string, int>> RemovedLines;
        protected bool HasRelation;
        protected string[] RelationHeaderPrpertyList;
        public Dictionary<string, ChildBeans> Childs;
        public Dictionary<string, string> ChildDictionary;
        internal SupporteMethod SupportedMethod;
        public bool RaiseEvents;
        public Dictionary<string, string> List_DynamicFields;
        public List<CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration> UDSDeclaration = new List<CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration>();
        public string TableName;
        public string UDOCode;
        public SAPbobsCOM.GeneralData SAPdata;
        public SAPbobsCOM.GeneralDataParams SAPParams;
        private FieldDictionary _FieldDictionary;
        internal bool NewMechanism;
        protected bool LoadedFromUI;
        private SAPbobsCOM.GeneralDataParams addeddataParams;
        protected string _Error;
        protected bool InTransactionBeforeAddUpdate;
        internal UDOInfo udoinformation;
        protected IUDFItems _IUDFItems;
        private CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler propertyChangedHandler;
        private CylaLia.ProcessForce.API.Core.Structures.PropertyChangingEventHandler propertyChangingHandler;
        internal bool BulkTransaction;
        private XDocument Xdeclaration;
        private bool _Initialized;
        internal dynamic addedKey;
        internal string xml;
        public string originalCode;
        private bool afterDataLoad;
        private bool saveDbDatasources;

        /// <summary>
        /// Has no effect unless NewMechanism is set. When it is set, the same state goes to the
        /// header and to every child row, so all of them switch together.
        /// </summary>
        public void SetHandlers(bool state)
        {
            if (!NewMechanism) return;
            isHandlerEnabled = state;
            FieldDictionary.isHandlersEnabled = state;
            // Each entry in Childs holds a list of child rows, and each row is cast to ChildBeans.
            // A row of any other type makes the cast throw.
            foreach (var c in Childs)
                foreach (var cf in c.Value.Childs)
                    ((ChildBeans)cf).FieldDictionary.isHandlersEnabled = state;
        }

        internal string GetAsXMLSafe(bool v)
        {
            // The argument v is used only on this fallback path. The code below does not read it.
            if (!NewMechanism || FieldDictionary.DataManager.GetMode() == "UI") return GetAsXMLIld(v);

            var xdoc = new XDocument();
            var udo = new XElement(udoinformation.UdoName);
            xdoc.Add(udo);
            var header = new XElement("Row");
            udo.Add(header);


            // Only fields marked ReadedFromSource are written. Each one becomes an element named
            // by its key and holding its value, so a field "Code" read as "A1" gives
            // <Code>A1</Code> under Row.
            foreach (var p in FieldDictionary)
                if (p.Value.ReadedFromSource) header.Add(new XElement(p.Key, p.Value.Value));
            // A ChildDictionary key names the XML elements, and its value selects the entry in
            // Childs. For example, key "Line" gives a LineCollection element with one Line element
            // per child row. An empty child list still writes an empty collection element. A value
            // missing from Childs makes the dictionary indexer throw KeyNotFoundException.
            foreach (var childMapping in ChildDictionary)
            {
                var ListOfChilds = Childs[childMapping.Value];
                var xCollection = new XElement(childMapping.Key + "Collection");
                for (var i = 0; i < ListOfChilds.Count; i++)
                {
                    var currentChild = ListOfChilds.Childs[i];
                    var xrow = new XElement(childMapping.Key);
                    foreach (var cItem in ((ChildBeans)currentChild).FieldDictionary)
                        if (cItem.Value.ReadedFromSource)
                            xrow.Add(new XElement(cItem.Key, cItem.Value.Value));
                    xCollection.Add(xrow);
                }

                udo.Add(xCollection);
            }

            var sb = new StringBuilder();
            var settings = new XmlWriterSettings();
            // The output goes to a StringBuilder, so the XML declaration names UTF-16 encoding.
            settings.Encoding = Encoding.Unicode;
            // The writer is flushed and disposed before the builder is read, so the returned
            // string holds the whole document.
            using (var writer = XmlWriter.Create(sb, settings))
            {
                xdoc.WriteTo(writer);
                writer.Flush();
            }

            return sb.ToString();
        }
    }
}
