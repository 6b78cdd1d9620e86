/*
 * Wraps an SAP Business One DI API ElectronicProtocols COM object behind the library's own
 * DiAPI.ElectronicProtocols interface. Most members read or write straight through to the held COM
 * object. Enum values are converted between the SAP types and the library's types with
 * Wrapper.ConvertEnum. The RelatedDocuments child wrapper is built on first access and recorded in
 * the inherited disposables list. Add, Delete and SetCurrentLine call the COM method first, then
 * pass the object and the method name to the inherited Execute.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.BaseLayer;
using DiAPI = CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.DI;
using SBO = SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SBO.ElectronicProtocols))]
    internal class ElectronicProtocolsSap : BaseCOMBridge, DiAPI.ElectronicProtocols, IDisposable, IBaseSap
    {
        private SBO.ElectronicProtocols electronicprotocols;
        /// <summary>
        /// Token lives only in this wrapper and is never written to or read from the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Cached child wrapper, null until RelatedDocuments is first read.
        /// </summary>
        private DiAPI.RelatedDocuments relateddocuments;

        public SAPbobsCOM.ElectronicProtocols OriginalSapObject
        {
            get
            {
                return electronicprotocols;
            }
            private set
            {
                electronicprotocols = value;
            }
        }

        public ElectronicProtocolsSap(SBO.ElectronicProtocols __electronicprotocols)
        {
            electronicprotocols = __electronicprotocols;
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

        public int Count
        {
            get
            {
                return electronicprotocols.Count;
            }
        }

        public ElectronicDocProtocolCodeEnum ProtocolCode
        {
            get
            {
                // ConvertEnum maps the COM enum to the library's enum type, and the setter maps it
                // back the other way.
                return Wrapper.Wrapper.ConvertEnum<ElectronicDocProtocolCodeEnum>(electronicprotocols.ProtocolCode);
            }
            set
            {
                electronicprotocols.ProtocolCode = Wrapper.Wrapper.ConvertEnum<SBO.ElectronicDocProtocolCodeEnum>(value);
            }
        }

        public ElectronicDocGenTypeEnum GenerationType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<ElectronicDocGenTypeEnum>(electronicprotocols.GenerationType);
            }
            set
            {
                electronicprotocols.GenerationType = Wrapper.Wrapper.ConvertEnum<SBO.ElectronicDocGenTypeEnum>(value);
            }
        }

        public int MappingID
        {
            get
            {
                return electronicprotocols.MappingID;
            }
            set
            {
                electronicprotocols.MappingID = value;
            }
        }

        /// <summary>
        /// There is no setter, so testing mode can only be read through this wrapper.
        /// </summary>
        public DiAPI.BoYesNoEnum TestingMode
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<DiAPI.BoYesNoEnum>(electronicprotocols.TestingMode);
            }
        }

        public DiAPI.RelatedDocuments RelatedDocuments
        {
            get
            {
                // Only the first read builds the wrapper, so each instance gets one
                // RelatedDocuments wrapper and one disposables entry.
                if (relateddocuments == null)
                {
                    relateddocuments = Wrapper.Wrapper.GetWrapper<SBO.RelatedDocuments>(electronicprotocols.RelatedDocuments, this);
                    // The descriptor's delegate reads electronicprotocols when it is invoked, so
                    // it returns whatever object SetOriginalSapObject last stored.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = relateddocuments,
                        GetOriginSAPValueMethod = () => electronicprotocols.RelatedDocuments,
                        NameProperty = "RelatedDocuments"
                    });
                }

                return relateddocuments;
            }
        }

        public string Confirmation
        {
            get
            {
                return electronicprotocols.Confirmation;
            }
            set
            {
                electronicprotocols.Confirmation = value;
            }
        }

        public void Add()
        {
            electronicprotocols.Add();
            // Execute runs after the COM call and receives the method name as text.
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            electronicprotocols.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public void SetCurrentLine(int LineNum)
        {
            electronicprotocols.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            // Releases the COM object through Memory, then clears the reference held by this
            // wrapper.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return electronicprotocols;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic argument is stored without a type check, and every member then works
            // against it, while an already cached relateddocuments wrapper is kept.
            electronicprotocols = newObject;
        }
    }
}
