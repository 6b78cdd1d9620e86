/*
 * Defines two single-instance modes, NotInited (0) and ForEveryUser (1).
 */
using System.Windows;

namespace CylaLia.ServiceManager
{
    public enum SingleInstanceModes
    {
        NotInited,
        ForEveryUser
    };
}
