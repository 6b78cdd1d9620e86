/*
 * Declares internal helpers for a bill-of-material form's child matrices: adding and deleting
 * rows, child names, sequence numbers and default formulas.
 */
namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal interface UIBillOfMaterial
    {
        void IncrementSequenceNumber(ref int sequence);
        string CreateDefaultFormula(string childName, string sequence);
        string GetChildNAME(string matrixUID);
        void AddRowInChild(string matrixUID, int row);
        void DeleteRowInChild(string matrixUID, int row);
    }
}
