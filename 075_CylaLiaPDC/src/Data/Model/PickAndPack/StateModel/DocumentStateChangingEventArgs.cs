/*
 * Carries a proposed document state to PropertyChanging subscribers; setting Cancel to true stops
 * the change, and it starts as false.
 */
namespace CylaLia.PDC.Data.Model.PickAndPack.StateModel
{
    public class DocumentStateChangingEventArgs
    {
        public DocumentStateChangingEventArgs(string prpname, DocumentStateManager.State newState)
        {
            NewState = newState;
            Cancel = false;
        }
        public DocumentStateManager.State NewState { get; set; }
        public string PropertyName { get; set; }
        public bool Cancel { get; set; }
    }
}
