/*
 * Wraps an SAP Business One DI API cycle count determination COM object behind the
 * CylaLia.BaseLayer.DI.CycleCountDetermination interface. Most members pass straight through to
 * the wrapped object, while CycleBy converts between the SAP and base-layer enum types. The setup
 * collection is wrapped on first access and registered in the inherited disposables list.
 * DisposeImp releases the COM object and clears the reference, so the wrapper should not be used
 * afterwards.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;


#pragma warning disable 1591

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CycleCountDetermination))]
    
    class CycleCountDeterminationSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CycleCountDetermination
    {
        /// <summary>
        /// The wrapped COM object that every member except Token reads or writes through;
        /// SetOriginalSapObject can swap it for another one.
        /// </summary>
        SAPbobsCOM.CycleCountDetermination cyclecountdetermination;

        #region Field for : Token
        /// <summary>
        /// Token lives only in this wrapper and is never copied to the COM object.
        /// </summary>
        string valueToken;

        #endregion

        #region Field for : CycleCountDeterminationSetupCollection
        /// <summary>
        /// Cached wrapper for the setup collection; it stays null until the property getter first
        /// runs.
        /// </summary>
        CylaLia.BaseLayer.DI.CycleCountDeterminationSetupCollection cyclecountdeterminationsetupcollection;
        #endregion

        #region SAP BridgeObject
        public SAPbobsCOM.CycleCountDetermination OriginalSapObject
        {
            get
            {
                return cyclecountdetermination;
            }
            // Private so that only DisposeImp, by setting it to null, changes the object through
            // this property.
            private set
            {
                cyclecountdetermination = value;
            }
        }
        public CycleCountDeterminationSap(SAPbobsCOM.CycleCountDetermination __cyclecountdetermination)
        {
            cyclecountdetermination = __cyclecountdetermination;
        }
        #endregion

        #region Property Token
        /// <summary>
        /// Returns the property Token
        /// </summary>
        public string Token
        {
            get
            {
                return valueToken;
            }
            set
            {
                valueToken = value;
            }
        }
        #endregion

        #region Property WarehouseCode



        public string WarehouseCode
        {
            get
            {
                #region Getter
                return cyclecountdetermination.WarehouseCode;
                #endregion
            }
            set
            {
                #region Setter
                cyclecountdetermination.WarehouseCode = value;
                #endregion
            }
        }
        #endregion

        #region Property CycleBy



        public CylaLia.BaseLayer.DI.CycleCountDeterminationCycleByEnum CycleBy
        {
            get
            {
                #region Getter
                // Wrapper.ConvertEnum maps the SAP enum value to the base-layer enum; the setter
                // performs the reverse mapping.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CycleCountDeterminationCycleByEnum>(cyclecountdetermination.CycleBy);
                #endregion
            }
            set
            {
                #region Setter
                cyclecountdetermination.CycleBy = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CycleCountDeterminationCycleByEnum>(value);
                #endregion
            }
        }
        #endregion

        #region Property CycleCountDeterminationSetupCollection
        /// <summary>
        /// Returns the property CycleCountDeterminationSetupCollection
        /// </summary>
        public CylaLia.BaseLayer.DI.CycleCountDeterminationSetupCollection CycleCountDeterminationSetupCollection
        {
            get
            {
                // The wrapper is built once per instance, and later reads return the same cached
                // wrapper.
                if (cyclecountdeterminationsetupcollection == null)
                {
                    cyclecountdeterminationsetupcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CycleCountDeterminationSetupCollection>(cyclecountdetermination.CycleCountDeterminationSetupCollection, this);
                    // The lambda reads the field when it is invoked, not now, so it yields the
                    // collection of whichever COM object is current at that time.
                    disposables.Add(new DisposeDecriptor { BaseObject = (object)cyclecountdeterminationsetupcollection, GetOriginSAPValueMethod = () => { return cyclecountdetermination.CycleCountDeterminationSetupCollection; }, NameProperty = "CycleCountDeterminationSetupCollection" });
                }
                return cyclecountdeterminationsetupcollection;
            }
        }
        #endregion

        #region Standard Methods

        #region ToXMLFile



        public void ToXMLFile(string bstrFileName)
        {
            cyclecountdetermination.ToXMLFile(bstrFileName);
            // Execute runs after the COM call, with the operation name; the read-only ToXMLString
            // and GetXMLSchema do not call it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        #endregion
        #region ToXMLString



        public string ToXMLString()
        {
            return cyclecountdetermination.ToXMLString();
        }
        #endregion
        #region GetXMLSchema



        public string GetXMLSchema()
        {
            return cyclecountdetermination.GetXMLSchema();
        }
        #endregion
        #region FromXMLFile



        public void FromXMLFile(string bstrFileName)
        {
            cyclecountdetermination.FromXMLFile(bstrFileName);
            // Same pattern as ToXMLFile: the COM object loads the file first, then Execute is
            // reported as FromXMLFile.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        #endregion
        #region FromXMLString



        public void FromXMLString(string bstrXML)
        {
            cyclecountdetermination.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion

        #endregion

        #region Disposing Implementation
        public override void DisposeImp()
        {

            // The COM object is released before the reference is cleared; reversing this order
            // would pass null to ReleaseCOMObject.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion

        public override object GetOriginalSapObject()
        {
            return this.cyclecountdetermination;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of the wrong type throws here
            // rather than failing to compile.
            this.cyclecountdetermination = (dynamic)newObject;
        }
    }
}
#pragma warning restore 1591
