using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// Two values as one grouping key; keys with equal parts are equal.
    /// </summary>
    internal class CompositeKey<T1, T2>
    {
        public CompositeKey(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; }
        public T2 Second { get; }

        public override bool Equals(object obj)
        {
            var key = obj as CompositeKey<T1, T2>;
            return key != null
                && EqualityComparer<T1>.Default.Equals(key.First, First)
                && EqualityComparer<T2>.Default.Equals(key.Second, Second);
        }

        public override int GetHashCode()
        {
            return (17 * 23 + EqualityComparer<T1>.Default.GetHashCode(First)) * 23 + EqualityComparer<T2>.Default.GetHashCode(Second);
        }
    }

    /// <summary>
    /// The line type of a component and the BOM line number it points to.
    /// </summary>
    internal class ComponentLineKey<TItemType, TBaseLine>
    {
        public ComponentLineKey(TItemType itemType, TBaseLine baseLine)
        {
            U_ItemType = itemType;
            U_BaseLine = baseLine;
        }

        public TItemType U_ItemType { get; }
        public TBaseLine U_BaseLine { get; }
    }

    /// <summary>
    /// A resource row together with the operation row it was joined to.
    /// </summary>
    internal class ResourceOperationPair<TResource, TOperation>
    {
        public ResourceOperationPair(TResource operationResource, TOperation operation)
        {
            _operationResource = operationResource;
            _operation = operation;
        }

        public readonly TResource _operationResource;
        public readonly TOperation _operation;
    }
}
