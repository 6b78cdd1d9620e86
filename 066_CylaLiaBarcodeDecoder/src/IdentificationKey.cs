/*
 * Describes one key a decoder can recognise: its name, its owning decoder type, and whether its
 * value has a fixed character count or runs to a separator.
 */
using System.Text;

namespace CylaLia.Barcode.Decoder
{
    public class IdentificationKey
    {
        public IdentificationKey()
        {

        }
        public IdentificationKey(DecoderType type, string aiName, IdKeyLength lType, int length = -1)
        {
            DecoderType = type;
            Name = aiName;
            LengthType = lType;
            // Length defaults to -1 and is read by ReadValue only for fixed-length keys.
            Length = length;
        }
        public string Name { get; private set; }

        public IdKeyLength LengthType { get; set; }

        public int Length { get; set; }

        public DecoderType DecoderType { get; private set; }
    }

}
