using CylaLia.Core.UI.Events.Registers;

namespace CylaLia.Core.UI
{
    /// <summary>
    /// What the add-on set up when it joined the client: the register its item events go through.
    /// </summary>
    public static class UIInitializator
    {
        public static ApplicationItemEventRegister ItemEventRegister { get; set; }
    }
}
