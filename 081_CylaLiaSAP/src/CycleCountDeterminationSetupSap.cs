/*
 * Wraps a SAPbobsCOM CycleCountDeterminationSetup COM object behind the BaseLayer.DI interface.
 * Each property forwards to the wrapped object, and yes/no values are converted between the two
 * enum types through Wrapper.ConvertEnum. The wrapped object is set by the constructor or
 * SetOriginalSapObject, returned by GetOriginalSapObject, and released and cleared by DisposeImp.
 * The wrapper must not be used after DisposeImp, because every forwarding member reads
 * OriginalSapObject, which is then null. The XML file and string imports and the file export pass
 * the wrapped object to the inherited Execute after the COM call.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CycleCountDeterminationSetup))]
    class CycleCountDeterminationSetupSap : BaseCOMBridge, BaseLayer.DI.CycleCountDeterminationSetup
    {
        /// <summary>
        /// Kept only in this wrapper; no member passes it to the COM object.
        /// </summary>
        private string _token;

        public SAPbobsCOM.CycleCountDeterminationSetup OriginalSapObject { get; private set; }

        /// <summary>
        /// Callers must pass a live COM object: nothing here checks for null, and each forwarding
        /// member dereferences it.
        /// </summary>
        public CycleCountDeterminationSetupSap(SAPbobsCOM.CycleCountDeterminationSetup __cyclecountdeterminationsetup)
        {
            OriginalSapObject = __cyclecountdeterminationsetup;
        }


        public string Token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }

        public string WarehouseCode
        {
            get
            {
                return OriginalSapObject.WarehouseCode;
            }
            set
            {
                OriginalSapObject.WarehouseCode = value;
            }
        }

        public int Entry
        {
            get
            {
                return OriginalSapObject.Entry;
            }
            set
            {
                OriginalSapObject.Entry = value;
            }
        }

        public int CycleCode
        {
            get
            {
                return OriginalSapObject.CycleCode;
            }
            set
            {
                OriginalSapObject.CycleCode = value;
            }
        }

        public BaseLayer.DI.BoYesNoEnum Alert
        {
            get
            {
                // Maps the COM yes/no value to the base-layer enum, and the setter maps it back,
                // so both directions depend on ConvertEnum matching the two enums.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.Alert);
            }
            set
            {
                OriginalSapObject.Alert = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int DestinationUser
        {
            get
            {
                return OriginalSapObject.DestinationUser;
            }
            set
            {
                OriginalSapObject.DestinationUser = value;
            }
        }

        /// <summary>
        /// Has no setter, so this date is only what the COM object reports.
        /// </summary>
        public System.DateTime NextCountingDate
        {
            get
            {
                return OriginalSapObject.NextCountingDate;
            }
        }

        public System.DateTime Time
        {
            get
            {
                return OriginalSapObject.Time;
            }
        }

        public BaseLayer.DI.BoYesNoEnum ExcludeItemsWithZeroQuantity
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.ExcludeItemsWithZeroQuantity);
            }
            set
            {
                OriginalSapObject.ExcludeItemsWithZeroQuantity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum ChangeExistingItems
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.ChangeExistingItems);
            }
            set
            {
                OriginalSapObject.ChangeExistingItems = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // After the COM export, the wrapped object goes to the inherited Execute under this
            // method's name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and string imports, this returns the COM result directly without
            // calling Execute.
            return OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing the reference after release makes a later GetOriginalSapObject return null
            // instead of the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that is not a
            // CycleCountDeterminationSetup throws a binder exception here instead of failing at
            // compile time.
            OriginalSapObject = (dynamic)newObject;
        }
    } //END CLASS
} //END NAMESPACE
