/*
 * Shared line-ending bytes. CrLf builds a new two-byte array on each read.
 */
namespace CylaLia.Scales
{
    public sealed class Constants
    {
        public const byte Cr = 0x0D;
        public const byte Lf = 0x0A;
        public static byte[] CrLf
        {
            get
            {
                return new byte[] { Cr, Lf };
            }
        }
    }
}
