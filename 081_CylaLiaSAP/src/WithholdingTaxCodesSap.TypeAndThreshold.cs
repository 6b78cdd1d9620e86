/*
 * Exposes the lines, withholding type, section, rounding type, threshold and surcharge of the
 * SAPbobsCOM withholding tax code object held in the withholdingtaxcodes field. Enum values are
 * converted with Wrapper.ConvertEnum in both directions, numbers pass straight through, and the
 * lines collection is wrapped on first read and then cached.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    internal partial class WithholdingTaxCodesSap : BaseCOMBridge, WithholdingTaxCodes
    {
        public WithholdingTaxCodes_Lines Lines 
        { 
            get
            {
                // The wrapper is built only on first access; later reads return the same cached
                // instance.
                if (this.lines == null)
                {
                    this.lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxCodes_Lines>(this.withholdingtaxcodes.Lines, this);
                    // The wrapper is recorded in disposables with its property name and a delegate
                    // that re-reads the COM Lines property.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = this.lines, GetOriginSAPValueMethod = () => this.withholdingtaxcodes.Lines, NameProperty = "Lines" });
                }

                return this.lines;
            }
        }

        public WithholdingTypeEnum WithholdingType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<WithholdingTypeEnum>(this.withholdingtaxcodes.WithholdingType);
            }

            set
            {
                // Converts the wrapper enum to the COM enum before assigning; the getter converts
                // the other way.
                this.withholdingtaxcodes.WithholdingType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WithholdingTypeEnum>(value);
            }
        }

        public int Section
        {
            get
            {
                return this.withholdingtaxcodes.Section;
            }

            set
            {
                this.withholdingtaxcodes.Section = value;
            }
        }

        public RoundingTypeEnum RoundingType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<RoundingTypeEnum>(this.withholdingtaxcodes.RoundingType);
            }

            set
            {
                this.withholdingtaxcodes.RoundingType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RoundingTypeEnum>(value);
            }
        }

        public double Threshold
        {
            get
            {
                return this.withholdingtaxcodes.Threshold;
            }

            set
            {
                // The value is passed to the COM object unchanged, with no range check here.
                this.withholdingtaxcodes.Threshold = value;
            }
        }

        public double Surcharge
        {
            get
            {
                return this.withholdingtaxcodes.Surcharge;
            }

            set
            {
                this.withholdingtaxcodes.Surcharge = value;
            }
        }
    }
}
