/*
 * Plain data holder: a value and its description, tagged with TableID and FiledID.
 */
namespace CylaLia.Core2.Beans.InternalSchema
{
    public class ValidValueDescription
    {
        public string TableID { get; set; }
        public int FiledID { get; set; }
        public string Value { get; set; }
        public string Description;
    }
}
