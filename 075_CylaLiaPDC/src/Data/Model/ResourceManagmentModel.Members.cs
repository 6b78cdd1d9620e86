using System.Collections.Generic;
using CylaLia.PDC.Data.Model.ResourceManagment;

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    public partial class ResourceManagmentModel
    {
        public string GroupBy { get; set; }

        public List<ResourceEntity> Resources { get; set; }
    }
}
