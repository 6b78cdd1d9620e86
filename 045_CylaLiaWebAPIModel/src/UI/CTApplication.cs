/*
 * Pairs a main form with its resources; both stay null until set.
 */
namespace CylaLia.WebAPI.Model.UI
{
    public class CTApplication
    {
        public FormInfo MainForm { get; set; }

        public AppResource[] Resources { get; set; }
    }
}
