using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using System.Linq;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeRoleSetupParamsCollection))]
    internal class EmployeeRoleSetupParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeRoleSetupParamsCollection, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The token is only stored and returned, and nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.EmployeeRoleSetupParamsCollection OriginalSapObject { get; private set; }

        public EmployeeRoleSetupParamsCollectionSap(SAPbobsCOM.EmployeeRoleSetupParamsCollection __employeerolesetupparamscollection)
        {
            this.OriginalSapObject = __employeerolesetupparamscollection;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Returns the number of objects in the collection.
        /// </summary>
        /// <remarks>
        /// Returns the number of objects in the collection.
        ///
        /// <para/>To iterate over the collection use the For Each statement.
        /// </remarks>
        public int Count
        {
            get
            {
                return OriginalSapObject.Count;
            }
        }

        /// <summary>
        /// The index parameter used to return an object in the collection. Variant types can be used to identify a collection object are integers (for example the row number) or strings (for example the table name).
        ///
        /// An object must be identified using the <c>Item</c> parameter before it is added, updated, or read from the database.
        /// </summary>
        /// <returns>IEmployeeRoleSetupParams and Sets/Returns the <c>IEmployeeRoleSetupParams</c> object.</returns>
        /// <remarks>
        /// The index parameter used to return an object in the collection. Variant types can be used to identify a collection object are integers (for example the row number) or strings (for example the table name).
        ///
        /// An object must be identified using the <c>Item</c> parameter before it is added, updated, or read from the database.
        /// </remarks>
        public CylaLia.BaseLayer.DI.EmployeeRoleSetupParams Item(Object vtIndex)
        {
            var itemValue = OriginalSapObject.Item(vtIndex);
            var retValue = Wrapper.Wrapper.GetWrapper(itemValue, this);
            // Each wrapper returned here is recorded with a way to fetch the same entry again from
            // the COM collection, so it can be released with this object or re-bound after the
            // underlying object is replaced. The lambda captures vtIndex and repeats the lookup,
            // so it depends on that index still naming the same entry.
            disposables.Add(new DisposeDecriptor { BaseObject = retValue, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = "Item" });
            // Execute runs only after the wrapper is created and recorded, so whatever it does for
            // "Item" applies once the returned object is already tracked.
            Execute(OriginalSapObject, "Item");

            return retValue;
        }

        /// <summary>
        /// Adds a new object to the collection.
        /// </summary>
        /// <returns>IEmployeeRoleSetupParams New Object </returns>
        /// <remarks>
        /// Adds a new object to the collection.
        /// </remarks>
        public CylaLia.BaseLayer.DI.EmployeeRoleSetupParams Add()
        {
            // Add creates the entry in the COM collection before anything is wrapped, so if
            // GetWrapper throws, the entry still exists but no wrapper is recorded for it.
            var wrappedObject = OriginalSapObject.Add();
            var retValue = Wrapper.Wrapper.GetWrapper(wrappedObject, this);
            // The recorded callback calls Add again, so every time it runs it appends another new
            // entry rather than returning the one created above.
            disposables.Add(new DisposeDecriptor { BaseObject = retValue, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

            return retValue;
        }

        /// <summary>
        /// Exports a collection of objects to a specified XML file.
        /// </summary>
        /// <remarks>
        /// Exports a collection of objects to a specified XML file.
        /// </remarks>
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Exports a collection of objects to an XML string.
        /// </summary>
        /// <returns>string XML string according to the exported schema </returns>
        /// <remarks>
        /// Exports a collection of objects to an XML string.
        /// </remarks>
        public string ToXMLString()
        {
            // Unlike the other members, the XML export and schema calls are not passed to Execute.
            var retValue = OriginalSapObject.ToXMLString();
            return retValue;
        }

        /// <summary>
        /// Returns the XML schema of the representation of a collection of objects in XML format as a string
        /// </summary>
        /// <returns>string XML schema of a collection of objects </returns>
        /// <remarks>
        /// Returns the XML schema of the representation of a collection of objects in XML format as a string
        /// </remarks>
        public string GetXMLSchema()
        {
            var retValue = OriginalSapObject.GetXMLSchema();
            return retValue;
        }

        public override void DisposeImp()
        {
            // After release the reference is set to null, so any later member call on this wrapper
            // throws a NullReferenceException until SetOriginalSapObject supplies a new object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any object that is not an
            // EmployeeRoleSetupParamsCollection. A null argument is accepted and leaves the
            // wrapper empty.
            this.OriginalSapObject = (SAPbobsCOM.EmployeeRoleSetupParamsCollection)newObject;
        }

        /// <summary>
        /// Enumeration is not supported; callers iterate with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
