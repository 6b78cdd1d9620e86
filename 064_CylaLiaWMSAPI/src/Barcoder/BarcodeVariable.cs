/*
 * Named value passed between a decoder's rules and its header, identified by Id, which defaults to
 * -1.
 */
using CylaLia.WMS.API.Barcoder.Enums;
using CylaLia.WMS.API.Barcoder.GS1;
using System;

namespace CylaLia.WMS.API.Barcoder
{
    public class BarcodeVariable : ICloneable
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public GS1Value GS1 { get; set; }
        public bool IsGlobalOutput { get; set; }

        public bool PassToOutput { get; set; }
        public object Value { get; set; }
        public bool Calculated { get; set; }
        public int Id { get; set; } = -1;
        public BarcodeVariableTypeEnum Type { get; set; }
        public string TestValue { get; set; }

        public BarcodeVariable Clone()
        {
            // MemberwiseClone is shallow: the clone shares its Value and GS1 references with the
            // original.
            return this.MemberwiseClone() as BarcodeVariable;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public override bool Equals(object obj)
        {
            BarcodeVariable v = obj as BarcodeVariable;
            if (v == null)
                return false;
            // Equality compares Id only, so variables with different names but the same Id count
            // as equal.
            return v.Id == Id;
        }
    }
}
