

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    public partial class ResourceElem
    {
        public string RscCode { get; set; }
    }
}
