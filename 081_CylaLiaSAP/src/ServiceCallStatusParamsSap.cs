/*
 * Wraps an SAP Business One DI API ServiceCallStatusParams COM object behind the BaseLayer
 * interface. Property reads, property writes and XML calls are forwarded to the wrapped object,
 * except Token, which lives only in this wrapper. The XML methods that load or save pass the same
 * object and the method name to the inherited Execute after the direct call. DisposeImp releases
 * the COM object and clears the reference, so the wrapper must not be used after disposal.
 */
#pragma warning disable
using System;

namespace CylaLia.SAP
{
    using Wrapper;
    using BaseCom;
    /// <summary>
    /// The attribute records which COM type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallStatusParams))]
    class ServiceCallStatusParamsSap : BaseCOMBridge, BaseLayer.DI.ServiceCallStatusParams
    {
        #region Properites 
        /// <summary>
        /// Single backing field behind OriginalSapObject, the forwarding members and
        /// Get/SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.ServiceCallStatusParams servicecallstatusparams;
        public SAPbobsCOM.ServiceCallStatusParams OriginalSapObject { get => servicecallstatusparams; private set => servicecallstatusparams = value; }
        /// <summary>
        /// Held only in the wrapper and never copied to the COM object.
        /// </summary>
        private string token;
        #endregion Properites
        #region Methods 
        // constructor
        public ServiceCallStatusParamsSap(SAPbobsCOM.ServiceCallStatusParams __servicecallstatusparams)
        {
            servicecallstatusparams = __servicecallstatusparams;
        }




        // public property: Token

        public string Token
        {
            get
            {
                return (string)token;
            }
            set
            {
                token = (string)value;
            }
        }



        // public property: StatusId

        public int StatusId
        {
            get
            {



                return (int)servicecallstatusparams.StatusId;


            }
            set
            {


                servicecallstatusparams.StatusId = value;
            }
        }



        // public property: Name

        public string Name
        {
            get
            {



                return (string)servicecallstatusparams.Name;


            }
        }




        // void func: ToXMLFile
        public void ToXMLFile(string bstrFileName)
        {


            servicecallstatusparams.ToXMLFile(bstrFileName);
            // The direct call on the COM object runs first, then Execute receives that object and
            // "ToXMLFile".
            this.Execute(OriginalSapObject,"ToXMLFile");
        }

        // func: ToXMLString
        public string ToXMLString()
        {



            return (string)servicecallstatusparams.ToXMLString();

 
        }

        // func: GetXMLSchema
        public string GetXMLSchema()
        {



            return (string)servicecallstatusparams.GetXMLSchema();

 
        }

        // void func: FromXMLFile
        public void FromXMLFile(string bstrFileName)
        {


            servicecallstatusparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject,"FromXMLFile");
        }

        // void func: FromXMLString
        public void FromXMLString(string bstrXML)
        {


            servicecallstatusparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject,"FromXMLString");
        }


        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the reference after release keeps later calls from reaching the released
            // object.
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Assignment from dynamic converts at runtime, so an object of another type throws
            // there rather than at compile time.
            servicecallstatusparams = (dynamic)newObject;
        }

        #endregion Methods
    }
}
#pragma warning restore
