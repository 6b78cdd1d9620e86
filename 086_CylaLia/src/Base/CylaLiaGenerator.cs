using CylaLia.Barcode.Decoder;
using CylaLia.Base.Settings;
using CylaLia.Core;
using CylaLia.Tools;
using CylaLia.Tools.Translations;
using DeepCloner;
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
