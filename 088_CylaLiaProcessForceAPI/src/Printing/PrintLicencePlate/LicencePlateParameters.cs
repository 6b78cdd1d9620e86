/*
 * Gives licence-plate printing its own PrintParams subclass: the UDO bean and label definition go
 * straight to the base constructor, and no print parameters are added.
 */
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PrintLabelDefinition;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Printing.PrintLicencePlate
{
    [Log]
    internal class LicencePlateParameters : PrintParams
    {
        internal LicencePlateParameters(IUDOBean udo, IPrintLabelDefinition prtDef) : base(udo , prtDef)
        {

        }

        /// <summary>
        /// Builds a new empty list on each call, so callers never share one list instance.
        /// </summary>
        protected override List<KeyValuePair<string, string>> PrintParameters()
        {
            List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();

            // none parameters in License Plate

            return parameters;

        }

    }
}
