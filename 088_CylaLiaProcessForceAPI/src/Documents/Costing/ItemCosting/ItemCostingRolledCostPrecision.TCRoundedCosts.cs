/*
 * Exposes costing values kept in the inherited FieldDictionary, each looked up by a string key
 * that matches the member name. The double properties read and write the stored value exactly as
 * held. Each GetDS_ method reads the same kind of value and rounds it to the price precision that
 * CostingTools.GetPricePrecision returns for this object's Token. The string properties only pass
 * text in and out of the dictionary, with no rounding or conversion.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    partial class ItemCostingRolledCostPrecision : ChildBeans, IItemCostingRolledCostPrecision
    {
        public double GetDS_CAVarOH()
        {
            // The catch block only rethrows with a bare throw, so the caller gets the original
            // exception and stack trace. Math.Round with a digit count rounds midpoints to even:
            // with precision 2, a value of 0.125 becomes 0.12, not 0.13. A digit count outside 0
            // to 15 makes Math.Round throw ArgumentOutOfRangeException.
            try
            { return Math.Round((double)CAVarOH, CostingTools.GetPricePrecision(Token)); }
            catch (Exception x)
            { throw; }
        }

        /// <summary>
        /// DefaultValueAttribute only tells designers and serializers that 0 is the default. It
        /// does not set the field, so the value still comes from whatever is stored under the key.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double DS_CATotal
        {
            // Returns the stored value without rounding. Callers that need the price-precision
            // figure must call GetDS_CATotal instead.
            get
            {
                return this.FieldDictionary["DS_CATotal"].Value;
            }
            set
            {
                this.FieldDictionary["DS_CATotal"].Value = value;
            }
        }
        public double GetDS_CATotal()
        {
            // The value is passed through RuntimeHelpers.GetObjectValue before being cast to
            // double and rounded. The result is rounded the same way as in the other GetDS_
            // methods.
            try
            {return Math.Round((double)System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(this.FieldDictionary["DS_CATotal"].Value), CostingTools.GetPricePrecision(Token)); }
            catch (Exception x)
            { throw; }
        }

        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double DS_TCMaterial
        {
            get
            {
                return this.FieldDictionary["DS_TCMaterial"].Value;
            }
            set
            {
                this.FieldDictionary["DS_TCMaterial"].Value = value;
            }
        }

        public double GetDS_TCMaterial()
        {
            try
            {
              // Casts the stored value to double directly and then rounds it to price precision,
              // as the other GetDS_ methods do.
              return Math.Round((double)this.FieldDictionary["DS_TCMaterial"].Value, CostingTools.GetPricePrecision(Token));
            }
            catch (Exception x)
            { throw; }
        }

        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double DS_TCResources
        {
            get
            {
                return this.FieldDictionary["DS_TCResources"].Value;
            }
            set
            {
                this.FieldDictionary["DS_TCResources"].Value = value;
            }
        }

        public double GetDS_TCResources()
        {
            try
            {return Math.Round((double)System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(this.FieldDictionary["DS_TCResources"].Value), CostingTools.GetPricePrecision(Token)); }
            catch (Exception x)
            { throw; }
        }

        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double DS_TCFixOH
        {
            get
            {
                return this.FieldDictionary["DS_TCFixOH"].Value;
            }
            set
            {
                this.FieldDictionary["DS_TCFixOH"].Value = value;
            }


        }
        public double GetDS_TCFixOH()
        {
            try 
            {return Math.Round((double)System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(this.FieldDictionary["DS_TCFixOH"].Value), CostingTools.GetPricePrecision(Token)); }
            catch (Exception x)
            { throw; }
        }

        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double DS_TCVarOH
        {
            get
            {
                return this.FieldDictionary["DS_TCVarOH"].Value;
            }
            set
            {
                this.FieldDictionary["DS_TCVarOH"].Value = value;
            }
        }

        /// <summary>
        /// The string properties below cast the stored value to string on read, so a null entry is
        /// returned as null. None of them round or parse their values.
        /// </summary>
        public string DS_TCVarOHs
        {
            get
            {
                return (string)this.FieldDictionary["DS_TCVarOHs"].Value;
            }
            set
            {
                this.FieldDictionary["DS_TCVarOHs"].Value = value;
            }
        }

        public string DS_ATLFixOHs
        {
            get
            {
                return (string)this.FieldDictionary["DS_ATLFixOHs"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ATLFixOHs"].Value = value;
            }
        }

        public string DS_ATLMaterials
        {
            get
            {
                return (string)this.FieldDictionary["DS_ATLMaterials"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ATLMaterials"].Value = value;
            }
        }

        public string DS_ATLResourcess
        {
            get
            {
                return (string)this.FieldDictionary["DS_ATLResourcess"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ATLResourcess"].Value = value;
            }
        }

        public string DS_ATLTotals
        {
            get
            {
                return (string)this.FieldDictionary["DS_ATLTotals"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ATLTotals"].Value = value;
            }
        }
    }
}
