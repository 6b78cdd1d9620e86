

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set, which no file of the first commit declares.
    public partial class ResourceElem
    {
        public string RscCode { get; set; }
    }
}
