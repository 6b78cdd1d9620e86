/*
 * Exposes shortage and retirement fields of a document line by forwarding each property to the
 * wrapped document_lines object, keeping no state of its own, so every get reads and every set
 * writes that object directly. Numeric values pass through unchanged, while yes/no flags are
 * translated between the wrapper's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum on each access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {

        public double Shortages
        {
            get
            {
                return document_lines.Shortages;
            }
            set
            {
                document_lines.Shortages = value;
            }
        }


        public BoYesNoEnum ConsiderQuantity
        {
            get
            {
                // The getter and setter convert in opposite directions through
                // Wrapper.ConvertEnum, so a value written here is read back only after two
                // conversions.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.ConsiderQuantity);
            }
            set
            {
                document_lines.ConsiderQuantity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }


        public BoYesNoEnum PartialRetirement
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.PartialRetirement);
            }
            set
            {
                document_lines.PartialRetirement = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        public double RetirementQuantity
        {
            get
            {
                return document_lines.RetirementQuantity;
            }
            set
            {
                // No range check is made here, so a value such as 2.5 reaches document_lines
                // exactly as given.
                document_lines.RetirementQuantity = value;
            }
        }



        public double RetirementAPC
        {
            get
            {
                return document_lines.RetirementAPC;
            }
            set
            {
                document_lines.RetirementAPC = value;
            }
        }
    }
}
