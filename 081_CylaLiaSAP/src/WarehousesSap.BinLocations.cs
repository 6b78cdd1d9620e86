/*
 * Forwards warehouse batch, serial-number and bin-location settings to the `warehouses` object, so
 * callers read and write them through the BaseLayer.DI.Warehouses interface. Yes/no properties are
 * converted in both directions with Wrapper.ConvertEnum. String and integer values pass through
 * unchanged.
 */
using CylaLia.SAP.Wrapper;
 
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    internal partial class WarehousesSap : BaseCOMBridge, BaseLayer.DI.Warehouses
    {
        public BaseLayer.DI.BoYesNoEnum ManageSerialAndBatchNumbers
        {
	        // Reading converts the SAPbobsCOM enum to the BaseLayer one, and writing converts
	        // back, so callers never handle SAPbobsCOM types.
	        get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(warehouses.ManageSerialAndBatchNumbers); }
	        set { warehouses.ManageSerialAndBatchNumbers=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string GlobalLocationNumber
        {
            get { return warehouses.GlobalLocationNumber; }
            set { warehouses.GlobalLocationNumber=value; }
        }

        public BaseLayer.DI.BoYesNoEnum EnableBinLocations
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(warehouses.EnableBinLocations); }
            set { warehouses.EnableBinLocations = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string BinLocCodeSeparator
        {
            get { return warehouses.BinLocCodeSeparator; }
            set { warehouses.BinLocCodeSeparator = value;}
        }

        /// <summary>
        /// The integer is passed along as given, with no range or existence check here.
        /// </summary>
        public int DefaultBin
        {
            get { return warehouses.DefaultBin; }
            set { warehouses.DefaultBin=value; }
        }
    }
}
