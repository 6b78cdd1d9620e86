/*
 * Adapts a withholding tax code object from the SAP Business One DI API to the
 * BaseLayer.DI.WithholdingTaxCodes interface. Every accessor reads or writes the
 * withholdingtaxcodes field, so that field must be assigned before any property is used. Inactive
 * maps between the two BoYesNoEnum types, and the other members pass values through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
namespace CylaLia.SAP
{
    using BaseLayer.DI;

    internal partial class WithholdingTaxCodesSap : BaseCOMBridge, BaseLayer.DI.WithholdingTaxCodes
    {
        public BoYesNoEnum Inactive
        {
            get
            {
                // The getter and setter convert in opposite directions, so a value set here reads
                // back in the interface's own enum type.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(withholdingtaxcodes.Inactive);
            }
            set
            {
                withholdingtaxcodes.Inactive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The ID is passed through with no range or existence check.
        /// </summary>
        public int CSTCodeIncomingID
        {
            get
            {
                return withholdingtaxcodes.CSTCodeIncomingID;
            }
            set
            {
                withholdingtaxcodes.CSTCodeIncomingID = value;
            }
        }

        public int CSTCodeOutgoingID
        {
            get
            {
                return withholdingtaxcodes.CSTCodeOutgoingID;
            }
            set
            {
                withholdingtaxcodes.CSTCodeOutgoingID = value;
            }
        }

        public string NatureOfCalculationBaseCode
        {
            get
            {
                return withholdingtaxcodes.NatureOfCalculationBaseCode;
            }
            set
            {
                withholdingtaxcodes.NatureOfCalculationBaseCode = value;
            }
        }

        public int TypeID
        {
            get
            {
                return withholdingtaxcodes.TypeID;
            }
            set
            {
                withholdingtaxcodes.TypeID = value;
            }
        }

        /// <summary>
        /// Rate and Effectivefrom have no setter, so callers can read them here but never change
        /// them.
        /// </summary>
        public double Rate => withholdingtaxcodes.Rate;

        public DateTime Effectivefrom => withholdingtaxcodes.Effectivefrom;
    }
}
