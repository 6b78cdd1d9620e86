/*
 * An abstract base type with only a protected, empty constructor; it holds no state.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.Core;
using CylaLia.Tools;
using CylaLia.Tools.Translations;
using Newtonsoft.Json;

namespace CylaLia.Base
{
    abstract class CylaLiaGenerator
    {
        protected CylaLiaGenerator()
        {
        }
    }
}
