/*
 * Wraps a SAPbobsCOM IntegrationPackageParams COM object behind the CylaLia.BaseLayer.DI
 * IntegrationPackageParams interface. The constructor or SetOriginalSapObject supplies the COM
 * reference, and the remaining members forward to it. After the COM call, the XML file-writing and
 * XML-loading methods also pass the wrapped object and the method's name to the inherited Execute.
 * Token is the exception: it lives only in a local field and never reaches the COM object.
 * DisposeImp releases the COM reference and clears it, so the forwarding members need a fresh
 * reference after disposal.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    /// <summary>
    /// Wraps links this class to the COM type it fronts; PostSharp's Log aspect adds logging around
    /// the members.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.IntegrationPackageParams))]
    [Log]
    class IntegrationPackageParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.IntegrationPackageParams
    {
        private SAPbobsCOM.IntegrationPackageParams integrationpackageparams;
        /// <summary>
        /// Backing store for Token; nothing else in the class reads or writes it.
        /// </summary>
        private string naf;
        public override object GetOriginalSapObject()
        {
            return integrationpackageparams;
        }


        /// <summary>
        /// Assigning the dynamic value converts it at run time, so an object that is not an
        /// IntegrationPackageParams throws here, and the catch rethrows it unchanged.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                integrationpackageparams = (dynamic)newObject;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        public IntegrationPackageParamsSap(SAPbobsCOM.IntegrationPackageParams __integrationpackageparams)
        {
            try
            {
                integrationpackageparams = __integrationpackageparams;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string Token
        {
            get { return naf; }
            set
            {
                try
                {
                    naf = value;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Has the COM object write its XML to the given path, then reports the call to Execute
        /// under the name "ToXMLFile".
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            try
            {
                integrationpackageparams.ToXMLFile(bstrFileName);
                Execute(OriginalSapObject, "ToXMLFile");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string ToXMLString()
        {
            try
            {
                return integrationpackageparams.ToXMLString();
                
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string GetXMLSchema()
        {
            try
            {
                return integrationpackageparams.GetXMLSchema();
                
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the COM object's state from the file before Execute is told about "FromXMLFile",
        /// so Execute sees the loaded values.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                integrationpackageparams.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void FromXMLString(string bstrXML)
        {
            try
            {
                integrationpackageparams.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads and writes go straight to the COM object, unlike Token.
        /// </summary>
        public string Code
        {
            get
            {
                return integrationpackageparams.Code;
                
            }

            set
            {
                try
                {
                    integrationpackageparams.Code = value;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Releases the COM object and then nulls the field through the private setter, so
        /// GetOriginalSapObject returns null afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            try
            {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception ex)
            {
                throw;
            }
           
        }

        /// <summary>
        /// Exposes the same field that GetOriginalSapObject returns; only this class can replace
        /// it.
        /// </summary>
        public SAPbobsCOM.IntegrationPackageParams OriginalSapObject
        {
            get
            {
                return integrationpackageparams;
            }
            private set
            {
                try
                {
                    integrationpackageparams = value;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

    }
}
