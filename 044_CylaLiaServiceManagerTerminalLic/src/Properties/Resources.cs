namespace CylaLia.ServiceManager.TerminalLicensing.Properties {

    /// <summary>
    ///   A strongly-typed resource class for the window icon: the one resource the window reads,
    ///   from Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Created on first use and kept. The check is not locked, so concurrent first
                // calls may each create a manager; the last assignment stays.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CylaLia.ServiceManager.TerminalLicensing.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon CTBox {
            get {
                // Null when the resources hold no "CTBox" entry. The cast throws if the entry is
                // not an Icon.
                return ((System.Drawing.Icon)(ResourceManager.GetObject("CTBox")));
            }
        }
    }
}
