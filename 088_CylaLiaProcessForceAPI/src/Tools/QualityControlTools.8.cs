
namespace CylaLia.ProcessForce.API.Tools
{
    internal partial class QualityControlTools
    {
    }
}
