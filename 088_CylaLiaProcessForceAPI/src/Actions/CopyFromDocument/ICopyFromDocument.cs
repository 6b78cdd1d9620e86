namespace CylaLia.ProcessForce.API.Actions.CopyFromDocument
{
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Action that copies data from sourceDocument into targetDocument; both are typed as object,
    /// so the caller must pass document types the implementation accepts.
    /// </summary>
    public interface ICopyFromDocument:IPFAction
    {
        /// <summary>
        /// Source document
        /// </summary>
        object sourceDocument { get; set; }
        
        /// <summary>
        /// Target document
        /// </summary>
        object targetDocument { get; set; }

        /// <summary>
        /// Runs the copy; set both documents before calling.
        /// </summary>
        void DoAction();
    }
}
