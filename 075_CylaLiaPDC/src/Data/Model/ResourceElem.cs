/*
 * Plain data holder pairing a resource's code and name with its actual quantity and recorded time.
 */
namespace CylaLia.PDC.Data.Model
{
    public partial class ResourceElem
    {
        public string ResourceCode { get; set; }
        public string ResourceName { get; set; }
        public double ActualQty { get; set; }
        public int ActualRecordedTime { get; set; }
    }
}
