using System;

namespace CylaLia.Core2.DI.Setup.Attributes
{
    /// <summary>
    /// Marks a UDOManager for Setup to install; a higher Priority installs first.
    /// </summary>
    public class TableInstall : Attribute
    {
        public int Priority { get; set; }

        public TableInstall()
        {
            // The default priority is -10 when no priority is given.
            this.Priority = -10;
        }
    }
}
