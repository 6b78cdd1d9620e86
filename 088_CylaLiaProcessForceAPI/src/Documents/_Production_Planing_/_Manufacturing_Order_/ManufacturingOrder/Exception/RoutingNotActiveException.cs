/*
 * UDOException that always tags itself with object code CT_PF_ManufacOrd, so handlers reading
 * ObjectCode get that fixed code whatever the message.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.ManufacturingOrder.Exception
{
    public class RoutingNotActiveException : UDOException
    {
        public RoutingNotActiveException(string message) : base(message, "CT_PF_ManufacOrd")
        {
        }
    }
}
