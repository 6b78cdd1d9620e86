/*
 * Carries one bin allocation (DistNumber, bin AbsEntry and quantity) and a key pairing a document
 * entry with a line number, whose equality and hash compare both values so it can key
 * dictionaries.
 */
namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    public class BinElement
    {
        public string DistNumber;
        public int AbsEntry;
        public decimal Quantity;
    }
    public class BinElementsKey
    {
        public int DocEntry { get; }
        public int LineNum { get; }
        public BinElementsKey(int docEntry, int lineNum)
        {
            DocEntry = docEntry;
            LineNum = lineNum;
        }
        public override bool Equals(object obj)
        {

            // Null or any non-key object is unequal, and keys match only when both numbers match.
            if (obj is BinElementsKey s)
                return (DocEntry == s.DocEntry && LineNum == s.LineNum);
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Unchecked lets the offset-basis cast and the multiplications wrap instead of
            // overflowing.
            unchecked
            {
                const int HashingBase = (int)2166136261;
                const int HashingMultiplier = 16777619;

                int hash = HashingBase;
                // This is FNV-style mixing, with DocEntry folded in before LineNum, so swapping
                // the two values usually changes the hash.
                hash = (hash * HashingMultiplier) ^ (!ReferenceEquals(null, DocEntry) ? DocEntry.GetHashCode() : 0);
                hash = (hash * HashingMultiplier) ^ (!ReferenceEquals(null, LineNum) ? LineNum.GetHashCode() : 0);

                return hash;
            }
        }
    }
}
