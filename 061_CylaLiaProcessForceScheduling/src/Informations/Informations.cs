/*
 * Declares the data a task carries for scheduling: item details, operation details with a sequence
 * number, and resource details with group codes, each holding a list of properties. A property has
 * a code, a name, a numeric range from ValueFrom to ValueTo, and a word code. ITaskInformations
 * groups the item, operation and resource views of one task.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Informations
{
    public interface IItemDetailInformations
    {
        string ItemCode { get; }

        string ItemName { get; }

        string ItemGroup { get; }

        string RevisionCode { get; }

        IList<IProperty> properties { get; set; }
    }

    public interface IOperationInformations
    {
        string OperationCode { get; }

        string OperationName { get; }

        int OperationSequence { get; }

        IList<IProperty> Peoperties { get; }
    }

    public interface IProperty
    {
        string PropertyCode { get; }

        string PropertyName { get; }

        double ValueFrom { get; }

        double ValueTo { get; }

        string WordCode { get; }
    }

    public interface IResourceInformations
    {
        string ResourceCode { get; set; }

        string ResourceName { get; set; }

        string ResourceGroup { get; set; }

        string ResourceGroupName { get; set; }

        IList<IProperty> Properties { get; }
    }

    public interface ITaskInformations
    {
        IItemDetailInformations ItemDetails { get; }

        IOperationInformations OperationInformations { get; }

        IResourceInformations IResourceInformations { get; }
    }
}
