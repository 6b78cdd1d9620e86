using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP 
{
    partial class BinLocationSap
    {

        /// <summary>
        /// The new bin location allow to store maximum weight
        /// </summary>
        public double MaximumWeight1
        {
            get
            {
                return binlocation.MaximumWeight1;
            }
            set
            {
                binlocation.MaximumWeight1 = value;
            }
        }
        /// <summary>
        /// The new bin location allow to store maximum weight unit
        /// </summary>
        public int MaximumWeightUnit1
        {
            get
            {
                return binlocation.MaximumWeightUnit1;
            }
            set
            {
                binlocation.MaximumWeightUnit1 = value;
            }
        }
        /// <summary>
        /// Lazily wraps the user-defined fields on first access and caches the wrapper, so every
        /// later call returns the same instance.
        /// </summary>
        public BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The registration happens only inside this null check, so the fields object is
                // added to the disposables once, not once per read.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(binlocation.UserFields, this);
                    // Registers the wrapper with the adapter's disposables so it is released
                    // together with the adapter; the delegate re-reads the underlying object's
                    // UserFields when the descriptor needs the original value.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod=()=> { return binlocation.UserFields; },
                        NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public BinRestrictUoMEnum RestrictedUoMType
        {
            get
            {
                // Translates between the integration layer's enum and the DI API enum in both
                // directions, so callers never handle the DI API type directly.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BinRestrictUoMEnum>(
                    binlocation.RestrictedUoMType);
            }
            set
            {
                binlocation.RestrictedUoMType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinRestrictUoMEnum>(value);
            }
        }
        /// <summary>
        /// Gets or sets the specific unit of measure restricted to be stored in the bin location 
        /// </summary>
        public int SpecificUoM
        {
            get
            {
                return binlocation.SpecificUoM;
            }
            set
            {
                binlocation.SpecificUoM = value;
            }
        }
        /// <summary>
        /// Gets or sets the specific unit of measure group restricted to be stored in the bin location 
        /// </summary>
        public int SpecificUoMGroup
        {
            get
            {
                return binlocation.SpecificUoMGroup;
            }
            set
            {
                binlocation.SpecificUoMGroup = value;
            }
        }
    }
}
