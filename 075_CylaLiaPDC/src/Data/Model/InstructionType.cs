/*
 * Two kinds: Standard, which is value 0 and the default, and TechInstruction.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum InstructionType
    {
        Standard,
        TechInstruction
    }
}
