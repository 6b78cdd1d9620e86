/*
 * Wraps a counting line from the SAP Business One DI API (SAPbobsCOM) behind CylaLia.BaseLayer.DI
 * types. Scalar properties read and write straight through to the inner inventorycountingline.
 * Enum properties convert between the SAP and CylaLia enum types in both directions. Collection
 * properties build their wrapper on first access and cache it, also recording it in the shared
 * disposables list with a lambda that re-reads the matching SAP property. Setters carry the
 * PostSharp Log aspect; getters do not.
 */
#pragma warning disable 1591

namespace CylaLia.SAP
{
    using SAPbobsCOM;
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    internal partial class InventoryCountingLineSap
    {
        public string Remarks
        {
            get
            {
                return inventorycountingline.Remarks;
            }
            [Log]
            set
            {
                inventorycountingline.Remarks = value;
            }
        }

        public CylaLia.BaseLayer.DI.CountingLineStatusEnum LineStatus
        {
            get
            {
                // Reads convert SAP-to-CylaLia and writes convert CylaLia-to-SAP through the same
                // generic ConvertEnum, with the target enum type given by the type argument.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CountingLineStatusEnum>(inventorycountingline.LineStatus);
            }
            [Log]
            set
            {
                inventorycountingline.LineStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CountingLineStatusEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.InventoryCountingLineUoMs InventoryCountingLineUoMs
        {
            get
            {
                // The null check makes the wrapper lazy: the first read creates and registers it,
                // and later reads return the same cached instance, so each collection adds only
                // one descriptor to disposables.
                if (inventorycountinglineuoms == null)
                {
                    inventorycountinglineuoms = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingLineUoMs>(inventorycountingline.InventoryCountingLineUoMs, this);
                    // The descriptor holds three things: the cached wrapper, a lambda that fetches
                    // the collection from inventorycountingline anew each time it is invoked
                    // rather than reusing the captured object, and the property name as text.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = inventorycountinglineuoms,
                        GetOriginSAPValueMethod = () => inventorycountingline.InventoryCountingLineUoMs,
                        NameProperty = "InventoryCountingLineUoMs",
                    });
                }
                return inventorycountinglineuoms;
            }
        }

        public CylaLia.BaseLayer.DI.InventoryCountingSerialNumbers InventoryCountingSerialNumbers
        {
            get
            {
                if (inventorycountingserialnumbers == null)
                {
                    // Same lazy pattern as the UoM collection; the wrapper is built from the SAP
                    // serial-number collection with this line passed as its second argument.
                    inventorycountingserialnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingSerialNumbers>(inventorycountingline.InventoryCountingSerialNumbers, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = inventorycountingserialnumbers,
                        GetOriginSAPValueMethod = () => inventorycountingline.InventoryCountingSerialNumbers,
                        NameProperty = "InventoryCountingSerialNumbers",
                    });
                }
                return inventorycountingserialnumbers;
            }
        }

        public CylaLia.BaseLayer.DI.InventoryCountingBatchNumbers InventoryCountingBatchNumbers
        {
            get
            {
                if (inventorycountingbatchnumbers == null)
                {
                    // Batch numbers follow the same create-once, register, then return-cached
                    // sequence as serial numbers.
                    inventorycountingbatchnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingBatchNumbers>(inventorycountingline.InventoryCountingBatchNumbers, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = inventorycountingbatchnumbers,
                        GetOriginSAPValueMethod = () => inventorycountingline.InventoryCountingBatchNumbers,
                        NameProperty = "InventoryCountingBatchNumbers",
                    });
                }
                return inventorycountingbatchnumbers;
            }
        }

        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // User-defined fields of the line are exposed through the CylaLia Fields type,
                    // cached and registered the same way as the collections above.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(inventorycountingline.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => inventorycountingline.UserFields,
                        NameProperty = "UserFields",
                    });
                }
                return userfields;
            }
        }

        public CylaLia.BaseLayer.DI.CounterTypeEnum CounterType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CounterTypeEnum>(inventorycountingline.CounterType);
            }
            [Log]
            set
            {
                // Like LineStatus, the value is converted to the SAP enum before it is stored on
                // the inner line.
                inventorycountingline.CounterType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CounterTypeEnum>(value);
            }
        }

        public int CounterID
        {
            get
            {
                return inventorycountingline.CounterID;
            }
            [Log]
            set
            {
                inventorycountingline.CounterID = value;
            }
        }
    }
}
#pragma warning restore 1591
