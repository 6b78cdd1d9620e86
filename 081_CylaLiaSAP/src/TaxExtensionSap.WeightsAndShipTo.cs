/*
 * Passes the wrapped SAP tax-extension object's weight and ship-to address fields straight through
 * on every get and set, and wraps its user fields lazily.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer;
    using BaseLayer.DI;
    using SAPbobsCOM;
    using Wrapper;

    internal partial class TaxExtensionSap : BaseCOMBridge, BaseLayer.DI.TaxExtension
    {
        public double NetWeight { get { return taxextension.NetWeight; } set => taxextension.NetWeight = value; }

        public double GrossWeight { get { return taxextension.GrossWeight; } set => taxextension.GrossWeight = value; }

        public BaseLayer.DI.UserFields UserFields { get
            {
                // The wrapper is built on first access and cached, so later reads return the same
                // instance.
                if (userfields is null)
                {
                    userfields = taxextension.UserFields.GetWrapper<SAPbobsCOM.UserFields>(this);
                    // Registers the wrapper with its property name and a way to re-read the
                    // underlying COM UserFields, keeping it tracked with the other disposables.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => taxextension.UserFields,
                        NameProperty = nameof(UserFields)
                    });
                }
                return userfields;
            }
        }

        /// <summary>
        /// Address strings pass through unchanged, with no null or length checks here.
        /// </summary>
        public string StreetS { get { return taxextension.StreetS; } set => taxextension.StreetS=value; }

        public string BlockS { get { return taxextension.BlockS; } set => taxextension.BlockS = value; }

        public string BuildingS { get { return taxextension.BuildingS; } set => taxextension.BuildingS = value; }

        public string CityS { get { return taxextension.CityS; } set => taxextension.CityS = value; }
    }
}
