/*
 * Exception without a message, thrown by InstallProcedureService.Execute on HANA when
 * CT_PF_INSTALL is absent.
 */
using System;

namespace CylaLia.WMS.Database
{
    public class NotPFInstallProcException : Exception
    {
        public NotPFInstallProcException()
        {

        }
    }
}
