/*
 * Contract for a wrapped COM object kept in a parent–child tree, with a release permission flag on
 * each node.
 */
using System.Collections.Generic;

namespace CylaLia.Core.UI.Disposable.Base
{
    public interface IDisposableBase
    {
        bool IsAllowedToRelease { get; }
        object OriginalComObject { get; set; }
        IDisposableBase ParentObject { get; set; }
        /// <summary>
        /// Children are keyed by a string id, so AddChildObject and GetChildObject work against the
        /// same key.
        /// </summary>
        Dictionary<string, IDisposableBase> ChildObjects { get; }
        void AllowToRelease(bool allowToRelease);
        void AddChildObject(string childId, IDisposableBase childObject);
        IDisposableBase GetChildObject(string childId);
    }
}
