/*
 * A GS1 code and name, which ToString renders as the code, a space, then the name.
 */
namespace CylaLia.WMS.API.Barcoder.GS1
{
    public class GS1Value
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return $"{Code} {Name}";
        }
    }
}
