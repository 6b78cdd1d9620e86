 

/*
 * Names two operation choices, Add and Copy.
 */
namespace CylaLia.Controls.Forms
{
    public enum UoMCalculatorOperation
    {
        /// <summary>
        /// Explicit numbers keep each member's integer value stable if members are reordered.
        /// </summary>
        Add = 0, Copy = 1
    }
}
