/*
 * Wraps an SAPbobsCOM.EmailGroupParams COM object behind the EmailGroupParams interface,
 * forwarding properties and XML calls to it. The file and FromXMLString calls are each followed by
 * Execute on the wrapped object, while ToXMLString and GetXMLSchema only return the COM result.
 * DisposeImp releases the object and nulls the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Log]
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EmailGroupParams))]
    internal class EmailGroupParamsSap : BaseCOMBridge, EmailGroupParams, System.IDisposable, IBaseSap
    {
        #region Private Members

        /// <summary>
        /// Single field behind OriginalSapObject and Get/SetOriginalSapObject; every member reads
        /// it directly, so it must stay non-null until disposal.
        /// </summary>
        private SAPbobsCOM.EmailGroupParams emailgroupparams;
        public SAPbobsCOM.EmailGroupParams OriginalSapObject
        { get { return emailgroupparams; } private set { emailgroupparams = value; } }


        #endregion

        #region Constructor

        /// <summary>
        /// No null check, so a null argument fails only on first member use.
        /// </summary>
        public EmailGroupParamsSap(SAPbobsCOM.EmailGroupParams __emailgroupparams)
        {
            {
                emailgroupparams = __emailgroupparams;
            }
        }

        #endregion

        #region Public Properties

        private string token;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }
        public string EmailGroupCode { get { return emailgroupparams.EmailGroupCode; } set { emailgroupparams.EmailGroupCode = value; } }
        /// <summary>
        /// Read-only because no setter forwards to the COM object.
        /// </summary>
        public string EmailGroupName { get { return emailgroupparams.EmailGroupName; } }



        #endregion

        #region Public Methods

        public void ToXMLFile(string bstrFileName)
        {
            {
                // Execute runs only after the COM call returns without throwing.
                emailgroupparams.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
            }
        }

        public string ToXMLString()
        {
            {
                return emailgroupparams.ToXMLString();
            }
        }

        public string GetXMLSchema()
        {
            {
                return emailgroupparams.GetXMLSchema();
            }
        }

        public void FromXMLFile(string bstrFileName)
        {
            {
                emailgroupparams.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile");
            }
        }

        public void FromXMLString(string bstrXML)
        {
            {
                emailgroupparams.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString");
            }
        }

        public override void DisposeImp()
        {
            {
                // Nulling the field afterwards makes later calls fail with NullReferenceException
                // instead of reaching a released object.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
        }

        public override object GetOriginalSapObject()
        {
            {
                return emailgroupparams;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            {
                // The dynamic conversion is checked at run time, so an object of the wrong type
                // fails here.
                emailgroupparams = (dynamic)newObject;
            }
        }

        #endregion
    }
}
