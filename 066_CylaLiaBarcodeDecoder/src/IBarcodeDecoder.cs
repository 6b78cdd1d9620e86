#region

using System;
using System.Collections.Generic;

#endregion

namespace CylaLia.Barcode.Decoder
{
    /// <summary>
    /// IBarcodeDecoder interface. Declares basic barcode decoder functions.
    /// </summary>
    public interface IBarcodeDecoder
    {
        #region Properties

        List<IdentificationKey> IdentificationKeys { get; }

        /// <summary>
        /// Parses string.
        /// </summary>
        /// <param name="toParse">string to parse.</param>
        /// <returns></returns>
        bool Parse(String toParse);

        #endregion
        /// <summary>
        /// Each decoder fixes this value in its constructor. This lets a caller tell which kind of
        /// decoder produced the values.
        /// </summary>
        DecoderType Decoder { get; }

    } ;
}
