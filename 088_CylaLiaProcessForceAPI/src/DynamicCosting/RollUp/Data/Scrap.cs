/*
 * Represents one scrap entry with item, revision, warehouse, quantities, yield and a scrap type,
 * which Convert sets from a one-letter code. Clone copies every stored field into a separate
 * instance. Recalculate scales the two quantities in place, so calling it on a clone leaves the
 * source's values untouched.
 */
using PostSharp.Patterns.Diagnostics;

[assembly: Log(AttributeExclude = true)]

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    [Log(AttributeTargetTypes = "CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data.Scrap", AttributeTargetMembers = "regex:.*", ProfileName = "detailed")]
    class Scrap
    {
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public decimal Quantity { get; set; }
        public decimal ResultQuantity { get; set; }
        public decimal BatchResultQuantity { get; set; }
        public string WarehouseCode { get; set; }
        public decimal Yield { get; set; }
        public ScrapType Type { get; set; }
        public int SequenceNo { get; set; }
        public bool IsBillOfMaterials { get; set; }
        /// <summary>
        /// Type starts as ScrapType.Unknown until Convert or its setter changes it.
        /// </summary>
        public Scrap()
        {
            ItemCode = "";
            RevisionCode = "";
            Quantity = 0;
            ResultQuantity = 0;
            BatchResultQuantity = 0;
            WarehouseCode = "";
            Yield = 0;
            Type = ScrapType.Unknown;
            SequenceNo = 0;
            IsBillOfMaterials = false;
        }

        /// <summary>
        /// Marks this method with the extreeme logging profile.
        /// </summary>
        [Log("extreeme")]
        public void Convert(string type)
        {
            // Matches the code exactly and case-sensitively. "T" maps to Technological and "U" to
            // Usefull. Anything else, including "t", an empty string or null, falls to Unknown.
            switch (type)
            {
                case "T":
                    Type = ScrapType.Technological;
                    break;

                case "U":
                    Type = ScrapType.Usefull;
                    break;

                default:
                    Type = ScrapType.Unknown;
                    break;
            }
        }

        internal Scrap Clone()
        {
            Scrap newInstance = new Scrap();

            newInstance.ItemCode = ItemCode;
            newInstance.RevisionCode = RevisionCode;
            newInstance.Quantity = Quantity;
            newInstance.ResultQuantity = ResultQuantity;
            newInstance.BatchResultQuantity = BatchResultQuantity;
            newInstance.WarehouseCode = WarehouseCode;
            newInstance.Yield = Yield;
            newInstance.Type = Type;
            newInstance.SequenceNo = SequenceNo;
            newInstance.IsBillOfMaterials = IsBillOfMaterials;

            return newInstance;
        }

        /// <summary>
        /// Multiplies only Quantity and ResultQuantity by ratio and leaves BatchResultQuantity and
        /// Yield unchanged. For example, Quantity 4 and ResultQuantity 3 with ratio 0.5 become 2
        /// and 1.5. A ratio of zero sets both to zero.
        /// </summary>
        internal void Recalculate(decimal ratio)
        {
            Quantity *= ratio;
            ResultQuantity *= ratio;
        }
    }
}
