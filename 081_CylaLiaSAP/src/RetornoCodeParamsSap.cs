/*
 * Adapts a SAP Business One DI API RetornoCodeParams COM object to the library's own
 * RetornoCodeParams interface by forwarding property reads and XML calls to the wrapped object,
 * which is held in one field. Only AbsEntry and Token can be set. The XML load and save methods
 * call the COM method first, then pass the object and the method name to the base class's Execute.
 * DisposeImp releases the COM object and clears the field, so forwarding members must not be used
 * after it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.RetornoCodeParams))]
    internal class RetornoCodeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RetornoCodeParams
    {
        /// <summary>
        /// Every member reads this field; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all expose the same object.
        /// </summary>
        private SAPbobsCOM.RetornoCodeParams retornocodeparams;
        public SAPbobsCOM.RetornoCodeParams OriginalSapObject
        {
            get
            {
                return retornocodeparams;
            }
            private set
            {
                retornocodeparams = value;
            }
        }

        public RetornoCodeParamsSap(SAPbobsCOM.RetornoCodeParams __retornocodeparams)
       {
           retornocodeparams = __retornocodeparams;
       }

       /// <summary>
       /// Token is stored only in this wrapper and never reaches the COM object, so XML export and
       /// import do not carry it.
       /// </summary>
       private string token;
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
       /// AbsEntry is the only forwarded property with a setter, and the write goes straight to the
       /// COM object.
       /// </summary>
       public int AbsEntry
       {
           get
           {
               return retornocodeparams.AbsEntry;
           }
           set
           {
               retornocodeparams.AbsEntry = value;
           }
       }

       public int OccurenceCode
        {
            get
            {
                return retornocodeparams.OccurenceCode;
            }
        }

       public int MovementCode
        {
            get
            {
                return retornocodeparams.MovementCode;
            }
        }

       public CylaLia.BaseLayer.DI.BoBoeStatus BOEStatus
        {
            get
            {
                // Maps the SAP enum value to the library enum of the same name through
                // Wrapper.ConvertEnum.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoBoeStatus>(retornocodeparams.BOEStatus);
            }
        }

       public string Description
        {
            get
            {
                return retornocodeparams.Description;
            }
        }

       public int Color
        {
            get
            {
                return retornocodeparams.Color;
            }
        }

       public string FileFormat
        {
            get
            {
                return retornocodeparams.FileFormat;
            }
        }

       public string BankCode
        {
            get
            {
                return retornocodeparams.BankCode;
            }
        }

       public void ToXMLFile(string bstrFileName)
        {
            retornocodeparams.ToXMLFile(bstrFileName);
               // Execute runs only after the COM call returns, and it receives the wrapped object
               // and the method name.
               Execute(OriginalSapObject , "ToXMLFile");
        }

       public string ToXMLString()
        {
            return retornocodeparams.ToXMLString();
        }

       public string GetXMLSchema()
        {
            return retornocodeparams.GetXMLSchema();
        }

       public void FromXMLFile(string bstrFileName)
        {
            retornocodeparams.FromXMLFile(bstrFileName);
               Execute(OriginalSapObject , "FromXMLFile");
        }

       public void FromXMLString(string bstrXML)
        {
            retornocodeparams.FromXMLString(bstrXML);
               Execute(OriginalSapObject , "FromXMLString");
        }

       public override void DisposeImp()
        {
            // The COM object is released before the private setter clears the field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

       public override object GetOriginalSapObject()
        {
            return retornocodeparams;
        }

       public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check, so an object that cannot convert to
            // RetornoCodeParams throws at runtime.
            retornocodeparams = (dynamic) newObject;
        }
    }
}
