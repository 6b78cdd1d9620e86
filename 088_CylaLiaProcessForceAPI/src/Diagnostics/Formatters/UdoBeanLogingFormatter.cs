/*
 * Logs a UDO bean as its XML text when it is initialized; a null or uninitialized bean writes
 * nothing to the log.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Formatters;

namespace CylaLia.ProcessForce.API.Diagnostics.Formatters
{
    public class UdoBeanLogingFormatter : Formatter<IUDOBean>
    {
        public override void Write(UnsafeStringBuilder stringBuilder, IUDOBean value)
        {
            if (value != null && (value as UDOBean).IsInitialized())
                stringBuilder.Append((value as UDOBean).GetAsXMLSafe(false));
        }
    }
}
