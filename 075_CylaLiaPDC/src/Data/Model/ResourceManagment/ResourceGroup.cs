/*
 * Holds the code and display name of a resource group.
 */
using System;

namespace CylaLia.PDC.Data.Model.ResourceManagment
{
    class ResourceGroup
    {
        public String GrpCode { get; set; }
        public String GrpName { get; set; }
    }
}
