/*
 * Delegate signature for handlers that receive a sender and DocumentStateChangingEventArgs.
 */
namespace CylaLia.PDC.Data.Model.PickAndPack.StateModel
{
    public delegate void DocumentChangeingStateEventHandler(object sender, DocumentStateChangingEventArgs evargs);
}
