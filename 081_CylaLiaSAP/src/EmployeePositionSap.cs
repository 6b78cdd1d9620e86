/*
 * Wraps a SAPbobsCOM EmployeePosition COM object behind the library's own EmployeePosition
 * interface by forwarding each property and XML call to it. One field holds the wrapped reference,
 * and the constructor, OriginalSapObject, SetOriginalSapObject and DisposeImp all read or replace
 * it. Once DisposeImp has released it, the forwarding members have no object to reach. The XML
 * import and file-export calls also pass the wrapped object and the method name to the base
 * class's Execute.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeePosition))]
    internal class EmployeePositionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeePosition, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.EmployeePosition employeeposition;
        /// <summary>
        /// Backing store for Token; no other member of this class reads it.
        /// </summary>
        private String lzz;
        public SAPbobsCOM.EmployeePosition OriginalSapObject
        {
            get
            {
                return employeeposition;
            }

            private set
            {
                employeeposition = value;
            }
        }

        /// <summary>
        /// The reference is stored as given, without a null check, so a null argument only fails
        /// when a forwarding member is first used.
        /// </summary>
        public EmployeePositionSap(SAPbobsCOM.EmployeePosition __employeeposition)
        {
            employeeposition = __employeeposition;
        }

        public string Token
        {
            set
            {
                lzz = value;
            }
            get
            {
                return lzz;
            }
        }
        #region BridgesGenerator
        #region Properties
        /// <summary>
        /// Read-only here because no setter is forwarded for the position ID.
        /// </summary>
        public int PositionID
        {
            get
            {
                return employeeposition.PositionID;
            }
        }
        public String Name
        {
            set
            {
                employeeposition.Name = value;
            }
            get
            {
                return employeeposition.Name;
            }
        }
        public String Description
        {
            set
            {
                employeeposition.Description = value;
            }
            get
            {
                return employeeposition.Description;
            }
        }

        #endregion
        #region Methods
        public void ToXMLFile(String bstrFileName)
        {
            employeeposition.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the file and import methods, the string-returning XML methods do not call
        /// Execute.
        /// </summary>
        public String ToXMLString()
        {
            String result;
            result = employeeposition.ToXMLString();
            return result;
        }
        public String GetXMLSchema()
        {
            String result;
            result = employeeposition.GetXMLSchema();
            return result;
        }
        public void FromXMLFile(String bstrFileName)
        {
            employeeposition.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(String bstrXML)
        {
            employeeposition.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        #endregion
        #region Memory/Pool Management
        public override void DisposeImp()
        {
            // Clearing the field after release makes GetOriginalSapObject return null afterwards.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion

        #region Wrapper/Bridge Interface Utilities
        public override object GetOriginalSapObject()
        {
            object result;
            result = employeeposition;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type fails
            // here rather than at compile time, while null is accepted.
            employeeposition = (dynamic)newObject;
        }

        #endregion
    }
}
