/*
 * Exposes fixed-asset and related fields of the wrapped SAP items COM object through the Items
 * interface. Scalar properties pass straight through to the items field, converting between this
 * layer's enums and SAPbobsCOM enums with ConvertEnum. Child collections are wrapped on first
 * access and cached in a field. Each is also recorded in disposables with a delegate that re-reads
 * that collection from items, plus the property name.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Items = CylaLia.BaseLayer.DI.Items;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, Items
    {
        #region Properties
        /// <summary>
        /// Enum properties convert in both directions: get returns the interface's BoYesNoEnum, and
        /// set hands SAPbobsCOM.BoYesNoEnum to the COM object.
        /// </summary>
        public BoYesNoEnum Cession
        {
            get { return items.Cession.ConvertEnum<BoYesNoEnum>(); }
            set { items.Cession = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); }
        }
        public BoYesNoEnum DeactivateAfterUsefulLife
        {
            get { return items.DeactivateAfterUsefulLife.ConvertEnum<BoYesNoEnum>(); }
            set { items.DeactivateAfterUsefulLife = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); }
        }
        /// <summary>
        /// Only a getter is defined, so callers cannot change the asset status through this
        /// property; ManageByQuantity is the same.
        /// </summary>
        public AssetStatusEnum AssetStatus
        {
            get { return items.AssetStatus.ConvertEnum<AssetStatusEnum>(); }
        }
        public DateTime CapitalizationDate
        {
            get { return items.CapitalizationDate; }
            set { items.CapitalizationDate = value; }
        }
        public BoYesNoEnum ManageByQuantity
        {
            get { return items.ManageByQuantity.ConvertEnum<BoYesNoEnum>(); }
        }
        public ItemsProjects Projects
        {
            get
            {
                // The null check means the wrapper is created once per instance; later reads
                // return the cached one, so the registration below is not repeated.
                if (projects is null)
                {
                    projects = items.Projects.GetWrapper<SAPbobsCOM.ItemsProjects>(this);
                    // The descriptor holds the same wrapper that is returned. Its delegate reads
                    // items.Projects again each time it is invoked rather than keeping the value
                    // from this moment.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = projects,
                        GetOriginSAPValueMethod = () => items.Projects,
                        NameProperty = nameof(Projects)
                    });
                }
                return projects;
            }
        }

        /// <summary>
        /// Follows the same create-once, register, return pattern as Projects, as do
        /// DepreciationParameters and PeriodControls.
        /// </summary>
        public ItemsDistributionRules DistributionRules
        {
            get
            {
                if (distributionrules is null)
                {
                    distributionrules = items.DistributionRules.GetWrapper<SAPbobsCOM.ItemsDistributionRules>(this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = distributionrules,
                        GetOriginSAPValueMethod = () => items.DistributionRules,
                        NameProperty = nameof(DistributionRules)
                    });
                }
                return distributionrules;
            }
        }

        public ItemsDepreciationParameters DepreciationParameters
        {
            get
            {
                if (depreciationparameters is null)
                {
                    depreciationparameters = items.DepreciationParameters.GetWrapper<SAPbobsCOM.ItemsDepreciationParameters>(this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = depreciationparameters,
                        GetOriginSAPValueMethod = () => items.DepreciationParameters,
                        NameProperty = nameof(DepreciationParameters)
                    });
                }
                return depreciationparameters;
            }
        }
        public ItemsPeriodControls PeriodControls
        {
            get
            {
                if (periodcontrols is null)
                {
                    periodcontrols = items.PeriodControls.GetWrapper<SAPbobsCOM.ItemsPeriodControls>(this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = periodcontrols,
                        GetOriginSAPValueMethod = () => items.PeriodControls,
                        NameProperty = nameof(PeriodControls)
                    });
                }
                return periodcontrols;
            }
        }
        /// <summary>
        /// Passes the integer entry through unchanged, with no conversion or validation here.
        /// </summary>
        public int UoMGroupEntry
        {
            get { return items.UoMGroupEntry; }
            set { items.UoMGroupEntry = value; }
        }
        #endregion
    }
}
