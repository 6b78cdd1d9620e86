/*
 * Adapts an SAPbobsCOM.OccurenceCode COM object to the OccurenceCode interface by forwarding every
 * property and XML call to the wrapped object. Enum properties go through Wrapper.ConvertEnum in
 * both directions. ToXMLFile, FromXMLFile and FromXMLString call Execute after the COM call, while
 * ToXMLString and GetXMLSchema return the COM result directly. The wrapped object lives in a
 * single field that DisposeImp releases and sets to null, and SetOriginalSapObject can replace it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.OccurenceCode))]
    internal class OccurenceCodeSap : BaseCOMBridge, OccurenceCode
    {
        /// <summary>
        /// Holds the only reference to the COM object that every member reads and writes, so it
        /// must be set before any member is used.
        /// </summary>
        private SAPbobsCOM.OccurenceCode occurencecode;
        /// <summary>
        /// Backing value for Token, kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string ooi;

        public SAPbobsCOM.OccurenceCode OriginalSapObject
        {
            get { return occurencecode; }
            private set
            {
                occurencecode = value;
            }
        }

        /// <summary>
        /// The COM object is taken as given, with no null check.
        /// </summary>
        public OccurenceCodeSap(SAPbobsCOM.OccurenceCode __occurencecode)
        {
            occurencecode = __occurencecode;
        }
        public string Token
        {
            get
            {
                return ooi;
            }
            set
            {
                ooi = value;
            }
        }
        public int AbsEntry => occurencecode.AbsEntry;

        public string Code
        {
            get
            {
                return occurencecode.Code;
            }
            set
            {
                occurencecode.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return occurencecode.Description;
            }
            set
            {
                occurencecode.Description = value;
            }
        }

        public string Note
        {
            get
            {
                return occurencecode.Note;
            }
            set
            {
                occurencecode.Note = value;
            }
        }

        public BoBoeStatus RequestedBoeStatus
        {
            get
            {
                // Reads the COM enum and converts it to this library's BoBoeStatus; the setter
                // converts in the opposite direction before assigning.
                return Wrapper.Wrapper.ConvertEnum<BoBoeStatus>(occurencecode.RequestedBoeStatus);
            }
            set
            {
                occurencecode.RequestedBoeStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBoeStatus>(value);
            }
        }

        public BoYesNoEnum IsMovement
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(occurencecode.IsMovement);
            }
            set
            {
                occurencecode.IsMovement = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            occurencecode.ToXMLFile(bstrFileName);
            // Runs after the COM export, with the wrapped object and the method name.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }


        public string ToXMLString()
        {
            return occurencecode.ToXMLString();
        }


        public string GetXMLSchema()
        {
            return occurencecode.GetXMLSchema();
        }


        public void FromXMLFile(string bstrFileName)
        {
            occurencecode.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }


        public void FromXMLString(string bstrXML)
        {
            occurencecode.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }


        /// <summary>
        /// Releases the COM object and then clears the field, so any later member call needs
        /// SetOriginalSapObject to supply a new object first.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return occurencecode;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion goes through dynamic, so an object of the wrong type fails only at
            // runtime.
            occurencecode = (dynamic)newObject;
        }
    }
}
