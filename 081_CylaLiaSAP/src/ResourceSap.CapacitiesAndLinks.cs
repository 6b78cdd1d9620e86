/*
 * Exposes a resource object's child collections (warehouses, fixed assets, employees, daily
 * capacities and user fields) as wrappers that are built on first read, and passes its linked item
 * and four yes/no flags straight through. Each collection getter caches its wrapper in a field and
 * records it in the shared disposables list. The record holds a lambda that rereads the raw value
 * from resource, and the property's name.
 */
namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Resource
    {
        #region properties
        /// <summary>
        /// The wrapper is made by Wrapper.GetWrapper from resource.Warehouses, with this object
        /// passed along as the second argument.
        /// </summary>
        public BaseLayer.DI.ResourceWarehouses Warehouses
        {
            get
            {
                // The null check lets a wrapper and its descriptor be created once per property.
                // Later reads return the cached field, unless the field becomes null again.
                if (warehouses == null)
                {
                    warehouses = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceWarehouses>(resource.Warehouses, this);
                    // GetOriginSAPValueMethod is a lambda rather than a stored value, so it reads
                    // resource.Warehouses when it is invoked, not when the descriptor is built.
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = warehouses,
                        GetOriginSAPValueMethod = () => { return resource.Warehouses; },
                        NameProperty = "Warehouses"
                    });
                }

                return warehouses;
            }
        }
        /// <summary>
        /// Uses the same lazy wrap-and-register steps as Warehouses, over resource.FixedAssets.
        /// </summary>
        public BaseLayer.DI.ResourceFixedAssets FixedAssets
        {
            get
            {
                if (fixedassets == null)
                {
                    fixedassets = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceFixedAssets>(resource.FixedAssets, this);
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = fixedassets,
                        GetOriginSAPValueMethod = () => { return resource.FixedAssets; },
                        NameProperty = "FixedAssets"
                    });
                }

                return fixedassets;
            }
        }
        /// <summary>
        /// Uses the same lazy wrap-and-register steps, over resource.Employees.
        /// </summary>
        public BaseLayer.DI.ResourceEmployees Employees
        {
            get
            {
                if (employees == null)
                {
                    employees = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceEmployees>(resource.Employees, this);
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = employees,
                        GetOriginSAPValueMethod = () => { return resource.Employees; },
                        NameProperty = "Employees"
                    });
                }

                return employees;
            }
        }
        /// <summary>
        /// Uses the same lazy wrap-and-register steps, over resource.DailyCapacities.
        /// </summary>
        public BaseLayer.DI.ResourceDailyCapacities DailyCapacities
        {
            get
            {
                if (dailycapacities == null)
                {
                    dailycapacities = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceDailyCapacities>(resource.DailyCapacities, this);
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = dailycapacities,
                        GetOriginSAPValueMethod = () => { return resource.DailyCapacities; },
                        NameProperty = "DailyCapacities"
                    });
                }

                return dailycapacities;
            }
        }
        /// <summary>
        /// Wraps resource.UserFields as the generic Fields wrapper, with the same caching and
        /// descriptor registration as the collection properties.
        /// </summary>
        public BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(resource.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return resource.UserFields; },
                        NameProperty = "UserFields"
                    });
                }

                return userfields;
            }
        }
        /// <summary>
        /// Read-only here. Each read goes straight to the resource object with no caching.
        /// </summary>
        public string LinkedItem { get => resource.LinkedItem; }
        /// <summary>
        /// The getter converts the resource's value with ConvertEnum into the
        /// BaseLayer.DI.BoYesNoEnum type. The setter converts back into SAPbobsCOM.BoYesNoEnum
        /// before assigning, so callers never handle the SAPbobsCOM enum.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum RelevantForSingleRun1 { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.RelevantForSingleRun1); set => resource.RelevantForSingleRun1 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Same two-way enum conversion as RelevantForSingleRun1, for the second flag.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum RelevantForSingleRun2 { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.RelevantForSingleRun2); set => resource.RelevantForSingleRun2 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Same two-way conversion, for the third flag.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum RelevantForSingleRun3 { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.RelevantForSingleRun3); set => resource.RelevantForSingleRun3 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Same two-way conversion, for the fourth flag. None of the four flags is cached; each
        /// access reads or writes resource directly.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum RelevantForSingleRun4 { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.RelevantForSingleRun4); set => resource.RelevantForSingleRun4 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        #endregion
    }
}
