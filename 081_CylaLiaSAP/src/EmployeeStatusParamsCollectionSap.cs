/*
 * Wraps an SAP Business One DI API EmployeeStatusParamsCollection COM object behind the
 * CylaLia.BaseLayer.DI interface. Item and Add fetch an element from the COM collection and wrap
 * it with this object as parent. They record it in the inherited disposables list with a delegate
 * that can fetch the COM value again, then call Execute with the method name. The XML methods pass
 * straight through, and DisposeImp releases the COM object and drops the reference.
 */
namespace CylaLia.SAP {
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.SAP;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    /// <summary>
    /// Marks the class as the wrapper for the SAP EmployeeStatusParamsCollection type.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(EmployeeStatusParamsCollection))]
    internal class EmployeeStatusParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeStatusParamsCollection
    {
        /// <summary>
        /// Backing field for OriginalSapObject; SetOriginalSapObject replaces it and DisposeImp
        /// sets it to null.
        /// </summary>
        private EmployeeStatusParamsCollection employeestatusparamscollection;
        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        private string token;

        public EmployeeStatusParamsCollection OriginalSapObject
        {
            get
            {
                return this.employeestatusparamscollection;
            }
            private set
            {
                this.employeestatusparamscollection = value;
            }
        }

        /// <summary>
        /// Keeps the given COM object as is, with no null check.
        /// </summary>
        public EmployeeStatusParamsCollectionSap(EmployeeStatusParamsCollection __employeestatusparamscollection)
        {
            this.employeestatusparamscollection = __employeestatusparamscollection;
        }

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int Count
        {
            get
            {
                // Read from the COM collection on every access, so it follows Add calls at once.
                return this.employeestatusparamscollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.EmployeeStatusParams Item(Object vtIndex)
        {
            dynamic wrapper;
            CylaLia.BaseLayer.DI.EmployeeStatusParams result;
            // The element is fetched and wrapped before Execute runs.
            wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeStatusParams>((employeestatusparamscollection.Item(vtIndex)), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => employeestatusparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            result = wrapper;
            return result;
        }

        public CylaLia.BaseLayer.DI.EmployeeStatusParams Add()
        {
            dynamic wrapper;
            CylaLia.BaseLayer.DI.EmployeeStatusParams result;
            wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeStatusParams>((employeestatusparamscollection.Add()), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => employeestatusparamscollection.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            result = wrapper;
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.employeestatusparamscollection.ToXMLFile(bstrFileName);
            // Execute runs only after the file is written; ToXMLString and GetXMLSchema do not
            // call Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string xml;
            xml = this.employeestatusparamscollection.ToXMLString();
            return xml;
        }

        public string GetXMLSchema()
        {
            string schema;
            schema = this.employeestatusparamscollection.GetXMLSchema();
            return schema;
        }

        public override void DisposeImp()
        {
            // The COM object is released first, then the reference is cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            object sapObject;
            sapObject = this.employeestatusparamscollection;
            return sapObject;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast defers the type check, so an object of the wrong type fails at
            // runtime.
            this.employeestatusparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; walk the collection with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
