/*
 * Attribute that carries a minimum RequiredLicenceType value, set through its constructor and
 * changeable afterwards.
 */
using System;

namespace CylaLia.Core.DI.Attributes
{
    public class RequireLicence : Attribute
    {
        public RequiredLicenceType MinimumLicenceRequired { get; set; }

        public RequireLicence(RequiredLicenceType requireLicence)
        {
            MinimumLicenceRequired = requireLicence;
        }
    }
}
