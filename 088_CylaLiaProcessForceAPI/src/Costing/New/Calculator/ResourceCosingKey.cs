/*
 * Holds a resource code and a cost category code as a read-only pair with value equality, so two
 * instances built from the same codes count as the same key.
 */
namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public class ResourceCosingKey
    {
        public readonly string ResourceCode;
        public readonly string CostCategoryCode;

        public ResourceCosingKey(string rscCode, string costCategory)
        {
            this.ResourceCode = rscCode;
            this.CostCategoryCode = costCategory;
        }

        public override bool Equals(object obj)
        {
            ResourceCosingKey key = obj as ResourceCosingKey;
            // Returns false for null or for any other type; the codes compare as ordinal strings,
            // so two null codes also match.
            return key != null && this.ResourceCode == key.ResourceCode && this.CostCategoryCode == key.CostCategoryCode;
        }

        public override int GetHashCode()
        {
            var hashCode = 1727643273;
            // EqualityComparer copes with a null code, and equal code pairs always give the same
            // hash, which keeps it consistent with Equals.
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ResourceCode);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(CostCategoryCode);
            return hashCode;
        }
    }
}
