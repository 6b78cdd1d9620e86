/*
 * Stages valued 0 to 4: Created is fixed at 0, then SelectedItem 1, SelectedBatch 2,
 * SelectedWeight 3 and Closed 4.
 */
namespace CylaLia.PDC.Data.Model.Weighting
{
    public enum WeightDocumentStatus
    {
        Created = 0, SelectedItem, SelectedBatch, SelectedWeight, Closed
    }
}
