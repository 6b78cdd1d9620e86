/*
 * An empty item-details query class that gets all its behaviour, such as
 * GetCountOpenedDocumentsForObsoleteRevision, from the partial ItemDetailsBaseQuerties and is
 * exposed as IItemDetailsQueries.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.ItemDetails.Models;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    [Log(AttributeExclude = true)]
    [Log(AttributeExclude = false, AttributeTargetElements = MulticastTargets.Method, AttributeTargetMemberAttributes = MulticastAttributes.Assembly | MulticastAttributes.AnyVisibility)]
    public class SQLItemDetailsQueries : ItemDetailsBaseQuerties, IItemDetailsQueries
    {
    }
}
