/*
 * Exposes part of an item's fields by forwarding each property to the wrapped SAPbobsCOM object
 * held in items. Enum properties convert between this library's enums and the SAPbobsCOM enums on
 * every get and set. Child collections are wrapped only on first access, cached in a field, and
 * added to the shared disposables list. Each entry in that list pairs the wrapper with a lambda
 * that re-reads the SAP property, plus the property's name.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, Items, IDisposable, IBaseSap
    {
        /// <summary>
        /// Nothing is stored here; each access converts the current SAP value, and assignments
        /// convert back to SAPbobsCOM.IssuePrimarilyByEnum before writing.
        /// </summary>
        public IssuePrimarilyByEnum IssuePrimarilyBy
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<IssuePrimarilyByEnum>((object) items.IssuePrimarilyBy);
            }
            set
            {
                items.IssuePrimarilyBy = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.IssuePrimarilyByEnum>((object) value);
            }
        }

        public ItemsAttributeGroups AttributeGroups
        {
            get
            {
                // The null check makes the wrapper a lazy singleton per instance, so repeated
                // reads return the same object and register it in disposables only once.
                if (attributegroups == null)
                {
                    this.attributegroups = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemsAttributeGroups>(items.AttributeGroups, this);
                    // GetOriginSAPValueMethod re-reads items.AttributeGroups on demand instead of
                    // holding the COM value captured here; NameProperty identifies which property
                    // the entry belongs to.
                    disposables.Add(new DisposeDecriptor(){ BaseObject = (object) attributegroups, GetOriginSAPValueMethod = (() => (object) items.AttributeGroups), NameProperty = "AttributeGroups"});
                }
                return attributegroups;
            }
        }

        public ItemIntrastatExtension IntrastatExtension
        {
            get
            {
                if (intrastatextension == null)
                {
                    this.intrastatextension = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemIntrastatExtension>(items.IntrastatExtension, this);
                    // Follows the same create-once, register-once pattern as AttributeGroups,
                    // keyed by the name "IntrastatExtension".
                    disposables.Add(new DisposeDecriptor(){ BaseObject = (object) intrastatextension, GetOriginSAPValueMethod = (() => (object) items.IntrastatExtension), NameProperty = "IntrastatExtension"});
                }
                return intrastatextension;
            }
        }

        public ItemBarCodes BarCodes
        {
            get
            {
                if (barcodes == null)
                {
                    this.barcodes = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemBarCodes>(items.BarCodes, this);
                    // Follows the same pattern, so every caller of BarCodes shares one wrapper
                    // registered under "BarCodes".
                    disposables.Add(new DisposeDecriptor(){ BaseObject = (object) barcodes, GetOriginSAPValueMethod = (() => (object) items.BarCodes), NameProperty = "BarCodes"});
                }
                return barcodes;
            }
        }

        /// <summary>
        /// Read-only here; with no setter, this unit can only be read through this class.
        /// </summary>
        public string DefaultCountingUnit
        {
            get
            {
                return items.DefaultCountingUnit;
            }
        }

        public double CountingItemsPerUnit
        {
            get
            {
                return items.CountingItemsPerUnit;
            }
        }

        /// <summary>
        /// Unlike the two counting properties above, this entry number can be written, and it goes
        /// straight to the SAP object.
        /// </summary>
        public int DefaultCountingUoMEntry
        {
            get
            {
                return items.DefaultCountingUoMEntry;
            }
            set
            {
                items.DefaultCountingUoMEntry = value;
            }
        }

        public BoYesNoEnum Excisable
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object) items.Excisable);
            }
            set
            {
                // Converts to SAPbobsCOM.BoYesNoEnum before assigning, because the SAP object
                // takes its own enum type, not this library's.
                items.Excisable = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object) value);
            }
        }

        public int ChapterID
        {
            get
            {
                return items.ChapterID;
            }
            set
            {
                items.ChapterID = value;
            }
        }

        public string ScsCode
        {
            get
            {
                return items.ScsCode;
            }
            set
            {
                items.ScsCode = value;
            }
        }
    }
}
