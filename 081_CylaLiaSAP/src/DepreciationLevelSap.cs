/*
 * Exposes a SAPbobsCOM depreciation level COM object through the base layer's DepreciationLevel
 * interface. Each property and XML method forwards to the held COM object, and enum values are
 * mapped between the two layers' enum types. The XML file write and the three XML loads then pass
 * the COM object and the method name to the inherited Execute. The base bridge overrides can read
 * or swap the held object, which is released on dispose.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using BLDI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(DepreciationLevel))]
    class DepreciationLevelSap : BaseCom.BaseCOMBridge, BLDI.DepreciationLevel
    {
        DepreciationLevel depreciationlevel;
        string token;
        public DepreciationLevel OriginalSapObject { get { return depreciationlevel; } private set { depreciationlevel = value; } }

        public DepreciationLevelSap(SAPbobsCOM.DepreciationLevel __depreciationlevel)
        {
            this.depreciationlevel = __depreciationlevel;

        }

        public string Token { get { return this.token; } set { this.token = value; } }
        public int Level => depreciationlevel.Level;

        /// <summary>
        /// The getter maps the SAP enum to the base layer type and the setter maps it back, so
        /// callers never handle the SAPbobsCOM enum.
        /// </summary>
        public BLDI.DepreciationCalculationBaseEnum DepreciationCalculationBase { get => Wrapper.Wrapper.ConvertEnum<BLDI.DepreciationCalculationBaseEnum>(depreciationlevel.DepreciationCalculationBase); set => depreciationlevel.DepreciationCalculationBase = Wrapper.Wrapper.ConvertEnum<DepreciationCalculationBaseEnum>(value); }
        public int NumberOfYears { get => depreciationlevel.NumberOfYears; set => depreciationlevel.NumberOfYears = value; }
        public double Percentage { get => depreciationlevel.Percentage; set => depreciationlevel.Percentage = value; }
        public double amount { get => depreciationlevel.amount; set => depreciationlevel.amount = value; }

        public void ToXMLFile(string bstrFileName)
        {
            depreciationlevel.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return depreciationlevel.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return depreciationlevel.GetXMLSchema();

        }

        public void FromXMLFile(string bstrFileName)
        {
            depreciationlevel.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            depreciationlevel.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared. After this, any member of
            // this instance dereferences null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return depreciationlevel;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast binds at run time, so an object of another type fails here rather
            // than at compile time.
            depreciationlevel = (dynamic)newObject;
        }
    }
}
