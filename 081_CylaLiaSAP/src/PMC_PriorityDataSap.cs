/*
 * Wraps a SAPbobsCOM PMC_PriorityData COM object behind the CylaLia PMC_PriorityData interface,
 * forwarding PriorityID, PriorityName and the XML export and import calls straight to it. After
 * ToXMLFile, FromXMLFile and FromXMLString, the wrapped object and the method name go to the base
 * Execute; ToXMLString and GetXMLSchema skip that step. DisposeImp releases the COM object and
 * nulls the field, so property and XML calls made afterwards dereference null.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_PriorityData))]
    class PMC_PriorityDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMC_PriorityData
    {
        SAPbobsCOM.PMC_PriorityData pmc_prioritydata;
        public SAPbobsCOM.PMC_PriorityData OriginalSapObject
        {
            get
            {
                return this.pmc_prioritydata; 
            }
            private set 
            {
                this.pmc_prioritydata = value; 
            }
        }
        
        public PMC_PriorityDataSap(SAPbobsCOM.PMC_PriorityData __pmc_prioritydata)
        {
            this.pmc_prioritydata = __pmc_prioritydata;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token=value;
            }
        }
        
        public int PriorityID
        {
            get
            {
                return this.pmc_prioritydata.PriorityID;
            }
            set
            {
                this.pmc_prioritydata.PriorityID = value;
            }
        }
        
        public string PriorityName
        {
            get
            {
                return this.pmc_prioritydata.PriorityName;
            }
            set
            {
                this.pmc_prioritydata.PriorityName = value;
            }
        }
        
        public void ToXMLFile(string bstrFileName)
        {
            this.pmc_prioritydata.ToXMLFile(bstrFileName);
            // Execute runs after the COM call, so it is reached only when ToXMLFile returned
            // without throwing.
            Execute(this.OriginalSapObject , "ToXMLFile");
        }
        
        public string ToXMLString()
        {
                return this.pmc_prioritydata.ToXMLString();
        }
        
        public string GetXMLSchema()
        {
                return this.pmc_prioritydata.GetXMLSchema();
        }
        
        public void FromXMLFile(string bstrFileName)
        {
            this.pmc_prioritydata.FromXMLFile(bstrFileName);
            // The same order applies here: the object is loaded from the file before Execute sees
            // it.
            Execute(this.OriginalSapObject, "FromXMLFile");
        }
        
        public void FromXMLString(string bstrXML)
        {
            this.pmc_prioritydata.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The release must come before the field is cleared, because ReleaseCOMObject needs
            // the live reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.pmc_prioritydata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type only at run time, so an object of the wrong type
            // fails here rather than at compile time.
            this.pmc_prioritydata = (dynamic)newObject;
        }
    }
}
