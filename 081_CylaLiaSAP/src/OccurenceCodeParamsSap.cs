/*
 * Wraps an SAP Business One DI API OccurenceCodeParams COM object behind the
 * BaseLayer.DI.OccurenceCodeParams interface. Properties and XML methods forward to the one
 * wrapped object, and Wrapper.ConvertEnum maps enums between the SAP and BaseLayer types. XML file
 * and import calls also pass the wrapped object to the inherited Execute. After DisposeImp the
 * field is null, so forwarding members fail.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.OccurenceCodeParams))]
    internal class OccurenceCodeParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.OccurenceCodeParams, IDisposable, BaseLayer.IBaseSap
    {
        #region SDK COM + Wrapper

        /// <summary>
        /// Single reference shared by every member; OriginalSapObject and Get/SetOriginalSapObject
        /// read or replace this same field.
        /// </summary>
        private SAPbobsCOM.OccurenceCodeParams occurencecodeparams;

        public SAPbobsCOM.OccurenceCodeParams OriginalSapObject { get { return occurencecodeparams; } private set { occurencecodeparams = value; } }

        public OccurenceCodeParamsSap(SAPbobsCOM.OccurenceCodeParams __occurencecodeparams)
        {
            occurencecodeparams = __occurencecodeparams;
        }

        #endregion SDK COM + Wrapper

        /// <summary>
        /// Token lives only on this wrapper and is never forwarded to the SAP object.
        /// </summary>
        public string Token { get; set; }

        public int AbsEntry { get { return occurencecodeparams.AbsEntry; } set { occurencecodeparams.AbsEntry = value; } }

        public string Code
        {
            get
            {
                return occurencecodeparams.Code;
            }

            set
            {
                occurencecodeparams.Code = value;
            }
        }

        /// <summary>
        /// Description and Note have no setter here, so callers can only read them.
        /// </summary>
        public string Description
        {
            get
            {
                return occurencecodeparams.Description;
            }
        }

        public string Note
        {
            get
            {
                return occurencecodeparams.Note;
            }
        }

        public CylaLia.BaseLayer.DI.BoBoeStatus RequestedBoeStatus { get { return SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoBoeStatus>(occurencecodeparams.RequestedBoeStatus); } }

        /// <summary>
        /// Converts both ways: the getter maps the SAP value to the BaseLayer enum, and the setter
        /// maps it back to SAPbobsCOM.BoYesNoEnum before assigning.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsMovement { get { return SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(occurencecodeparams.IsMovement); } set { occurencecodeparams.IsMovement = SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

        public void ToXMLFile(string bstrFileName)
        {
            occurencecodeparams.ToXMLFile(bstrFileName);
            // Runs after the SAP call with the operation name; ToXMLString and GetXMLSchema skip
            // this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return occurencecodeparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return occurencecodeparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            occurencecodeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            occurencecodeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM object, then clears the field through the private setter.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return occurencecodeparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so a wrong object type fails at
            // this assignment.
            occurencecodeparams = (dynamic)newObject;
        }
    }
}
