/*
 * Pairs a ControlInstructions value with the int id of the scale it applies to.
 */
namespace CylaLia.Gateway.Plugin.Interfaces.Models.Weight
{
    public class WeightEventArgs
    {
        public ControlInstructions controlInstruction;

        public int scaleID;

        public WeightEventArgs()
        {
        }
    }
}
