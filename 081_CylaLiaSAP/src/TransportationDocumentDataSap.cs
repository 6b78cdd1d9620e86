/*
 * Adapts an SAP Business One DI API transportation-document COM object to this library's
 * TransportationDocumentData interface. Most properties read and write the COM object directly,
 * and the two enum properties convert between the COM library's enum types and this library's own.
 * The two child collections are wrapped lazily on first access and registered in disposables. The
 * XML load and save methods call the COM method and then Execute. DisposeImp releases the COM
 * object and nulls the reference, so no member may be used after disposal.
 */
using System;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wraps ties this class to the COM type it adapts. Log applies PostSharp's detailed logging to
    /// the class's members.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.TransportationDocumentData))]
    [Log("detailed", AttributePriority = 1, AttributeTargetTypeAttributes = MulticastAttributes.AnyVisibility | MulticastAttributes.AnyVisibility)]
    class TransportationDocumentDataSap : BaseCom.BaseCOMBridge, TransportationDocumentData
    {
        /// <summary>
        /// The COM object behind every forwarding member. It is null after DisposeImp, and any
        /// property read then throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TransportationDocumentData transportationdocumentdata;
        /// <summary>
        /// Backing store for Token. It lives only in this wrapper and is never passed to the COM
        /// object.
        /// </summary>
        private string sam;
        /// <summary>
        /// Cached collection wrappers. Each stays null until its property is first read and is then
        /// reused.
        /// </summary>
        private TransportationDocumentLineDataCollection transportationdocumentlinedatacollection;
        private TransportationDocumentParamsCollection transportationdocumentparamscollection;

        public SAPbobsCOM.TransportationDocumentData OriginalSapObject
        {
            get
            {
                return transportationdocumentdata;
            }
            // The private setter exists so DisposeImp can clear the reference through the
            // property.
            private set { transportationdocumentdata = value; }
        }

        /// <summary>
        /// The wrapper keeps the given COM reference rather than a copy, and DisposeImp later
        /// releases it.
        /// </summary>
        public TransportationDocumentDataSap(SAPbobsCOM.TransportationDocumentData __transportationdocumentdata)
        {
            transportationdocumentdata = __transportationdocumentdata;
        }

        public string Token
        {
            get
            {
                return sam;
            }
            set
            {
                sam = value;
            }
        }

        /// <summary>
        /// Read-only here: with no setter, the number can only come from the COM object.
        /// </summary>
        public int TranspDocNumber
        {
            get
            {
                return transportationdocumentdata.TranspDocNumber;
            }
        }

        public int NextNumber
        {
            get
            {
                return transportationdocumentdata.NextNumber;
            }
            set
            {
                transportationdocumentdata.NextNumber = value;
            }
        }

        public DateTime PostDate
        {
            get
            {
                return transportationdocumentdata.PostDate;
            }
            set
            {
                transportationdocumentdata.PostDate = value;
            }
        }

        public ElectronicDocGenTypeEnum ElDocGenType
        {
            get
            {
                // ConvertEnum boxes the COM enum and maps it to this library's enum of the same
                // name. The setter does the reverse mapping.
                return Wrapper.Wrapper.ConvertEnum<ElectronicDocGenTypeEnum>((object)transportationdocumentdata.ElDocGenType);
            }
            set
            {
                transportationdocumentdata.ElDocGenType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ElectronicDocGenTypeEnum>((object)value);
            }
        }

        public int ElDocExportFormat
        {
            get
            {
                return transportationdocumentdata.ElDocExportFormat;
            }
            set
            {
                transportationdocumentdata.ElDocExportFormat = value;
            }
        }

        public string TransportationNumber
        {
            get
            {
                return transportationdocumentdata.TransportationNumber;
            }
            set
            {
                transportationdocumentdata.TransportationNumber = value;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return transportationdocumentdata.ExpirationDate;
            }
            set
            {
                transportationdocumentdata.ExpirationDate = value;
            }
        }

        public string VehicleID
        {
            get
            {
                return transportationdocumentdata.VehicleID;
            }
            set
            {
                transportationdocumentdata.VehicleID = value;
            }
        }

        public string TrailerID
        {
            get
            {
                return transportationdocumentdata.TrailerID;
            }
            set
            {
                transportationdocumentdata.TrailerID = value;
            }
        }

        public string CarrierCode
        {
            get
            {
                return transportationdocumentdata.CarrierCode;
            }
            set
            {
                transportationdocumentdata.CarrierCode = value;
            }
        }

        public int IssueGate
        {
            get
            {
                return transportationdocumentdata.IssueGate;
            }
            set
            {
                transportationdocumentdata.IssueGate = value;
            }
        }

        public int AttachmentEntry
        {
            get
            {
                return transportationdocumentdata.AttachmentEntry;
            }
            set
            {
                transportationdocumentdata.AttachmentEntry = value;
            }
        }

        /// <summary>
        /// Uses the same two-way enum mapping as ElDocGenType, so callers never touch SAPbobsCOM
        /// enum types.
        /// </summary>
        public BoYesNoEnum Canceled
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)transportationdocumentdata.Canceled);
            }
            set
            {
                transportationdocumentdata.Canceled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }

        /// <summary>
        /// Weight, WeightUnit and TransportedTotalLC have getters only, so this wrapper gives no
        /// way to assign them.
        /// </summary>
        public double Weight
        {
            get
            {
                return transportationdocumentdata.Weight;
            }
        }

        public int WeightUnit
        {
            get
            {
                return transportationdocumentdata.WeightUnit;
            }
        }

        public double TransportedTotalLC
        {
            get
            {
                return transportationdocumentdata.TransportedTotalLC;
            }
        }

        public string WarehouseCode
        {
            get
            {
                return transportationdocumentdata.WarehouseCode;
            }
            set
            {
                transportationdocumentdata.WarehouseCode = value;
            }
        }

        public TransportationDocumentLineDataCollection TransportationDocumentLineDataCollection
        {
            get
            {
                // Lazy creation means the first read builds the wrapper and adds exactly one
                // descriptor. Later reads return the cached instance, so disposables gets at most
                // one entry for this collection.
                if (transportationdocumentlinedatacollection == null)
                {
                    transportationdocumentlinedatacollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentLineDataCollection>(transportationdocumentdata.TransportationDocumentLineDataCollection, this);
                    // The lambda reads the transportationdocumentdata field when it is invoked.
                    // After SetOriginalSapObject it therefore yields the new object's collection,
                    // not the one that was wrapped originally.
                    disposables.Add(new DisposeDecriptor() { BaseObject = transportationdocumentlinedatacollection, GetOriginSAPValueMethod = () => { return transportationdocumentdata.TransportationDocumentLineDataCollection; }, NameProperty = "TransportationDocumentLineDataCollection" });
                }
                return transportationdocumentlinedatacollection;
            }
        }

        public TransportationDocumentParamsCollection TransportationDocumentParamsCollection
        {
            get
            {
                if (transportationdocumentparamscollection == null)
                {
                    transportationdocumentparamscollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentParamsCollection>(transportationdocumentdata.TransportationDocumentParamsCollection, this);
                    // Registered the same way as the line collection, under its own property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = transportationdocumentparamscollection, GetOriginSAPValueMethod = () => { return transportationdocumentdata.TransportationDocumentParamsCollection; }, NameProperty = "TransportationDocumentParamsCollection" });
                }
                return transportationdocumentparamscollection;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            transportationdocumentdata.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns. If ToXMLFile throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the load and save methods, ToXMLString returns the COM result directly and
            // does not call Execute.
            return transportationdocumentdata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return transportationdocumentdata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            transportationdocumentdata.FromXMLFile(bstrFileName);
            // Loading from a file changes the COM object's state in place. Execute then receives
            // that same object and the operation name.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            transportationdocumentdata.FromXMLString(bstrXML);
            // Follows the same order as FromXMLFile: the COM load runs first, then Execute.
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared. Once cleared,
            // GetOriginalSapObject returns null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return transportationdocumentdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type. The cached collection
            // wrappers are not rebuilt here, so they keep the children they already hold.
            transportationdocumentdata = (SAPbobsCOM.TransportationDocumentData)newObject;
        }
    }
}
