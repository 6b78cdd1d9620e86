/*
 * Two correction contracts: Generator must produce a CorrectionModel through an out parameter from
 * a base document, while LineGererator receives a caller-owned model by ref.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Tools.Correction
{
    public interface Generator<T, K>
    {
        IManufacturingOrder MOR { get; set; }
        K Pick { get; set; }
        void Generate(out CorrectionModel model, T BaseDocument);
        void FIllReferencesonInputDocuments();
    }

    public interface LineGererator<T>
    {
        void Generate(ref CorrectionModel model, T LineInCorrection);
    }
}
