/*
 * Holds a reason's code and name for lists and display.
 */
namespace CylaLia.PDC.Data.Model
{
    public class Reason
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            // Code S1 with name Bent gives "S1-Bent".
            return string.Format("{0}-{1}", Code, Name);
        }
    }
}
