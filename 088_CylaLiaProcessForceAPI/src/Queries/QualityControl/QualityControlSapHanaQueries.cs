/*
 * Exposes the shared base queries, adding no members of its own.
 */
namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public class QualityControlSapHanaQueries : QualityControlBaseQueries, IQualityControlQueries
    {

    }
}
