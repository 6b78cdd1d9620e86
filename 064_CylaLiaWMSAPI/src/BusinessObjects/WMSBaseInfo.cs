/*
 * Registers the WMS add-on with the core framework. The constructor passes the CoreInfo base a
 * name, a version read from an assembly and a fixed database version. CreateObject maps object
 * type codes to typed objects fetched through CoreManager.GetUDO. Manager exposes one lazily
 * created instance. CreateObject and ImplementObject list the same thirteen codes, so a code must
 * be added to both to be created and reported as implemented.
 */
using System;
using System.IO;
using System.Reflection;
using CylaLia.Core2;
using CylaLia.Core2.Translations;
using CylaLia.WMS.API.BusinessObjects.Configuration.CustomConfig;
using CylaLia.WMS.API.BusinessObjects.Configuration.WorkflowTemplate;

namespace CylaLia.WMS.API.BusinessObjects
{
    public class WMSBaseInfo : CoreInfo
    {
        public const string Name = "WMS";
        public const double DbVersion =1.71;
        /// <summary>
        /// Holds the single instance; it stays null until Manager is first read.
        /// </summary>
        private static WMSBaseInfo _manager { get; set; }

        public static WMSBaseInfo Manager
        {
            get
            {
                // The first read creates the instance, and later reads return that same object.
                if (_manager==null)
                {
                    _manager=new WMSBaseInfo();
                }

                return _manager;
            }
        }

        /// <summary>
        /// The add-on version is read from the entry assembly (where the process has one; a plug-in
        /// loaded into a domain without one reads this library's own), which must therefore have an
        /// on-disk location.
        /// </summary>
        public WMSBaseInfo() : base(Name, AssemblyName.GetAssemblyName((Assembly.GetEntryAssembly() ?? typeof(WMSBaseInfo).Assembly).Location).Version.ToString(), DbVersion)
        {
            // The base calls this delegate to load translations; GetTranslations answers every
            // translations type with an empty stream.
            TranslationInvoker=GetTranslations;
        }
        
        private Stream GetTranslations(TranslationsTypes translationsType)
        {
            // Stream.Null yields no bytes, so the add-on supplies no translation content.
            return Stream.Null;
        }


        public override object CreateObject(string Token, string ObjectType)
        {
            // string.Equals is an ordinal, case-sensitive comparison, so "ct_wms_occt" matches
            // nothing; a null ObjectType throws. Each code maps to one type, and the first match
            // returns.
            if (ObjectType.Equals("CT_WMS_OCCT"))
                return CoreManager.GetUDO<CustomConfigObject>(Token);
            if (ObjectType.Equals("CT_WMS_OWTT"))
                return CoreManager.GetUDO<WorkflowTemplateObject>(Token);
            if (ObjectType.Equals("CT_WMS_OSTU"))
                return CoreManager.GetUDO<StorageUnit.StorageUnit>(Token);
            if (ObjectType.Equals("CT_WMS_OVDA"))
                return CoreManager.GetUDO<DispatchControl.DispatchControl>(Token);
            if (ObjectType.Equals("CT_CW_OBTN"))
                return CoreManager.GetUDO<CatchWeight.BatchCatchWeight>(Token);
            if (ObjectType.Equals("CT_CW_OBTR"))
                return CoreManager.GetUDO<CatchWeight.BatchCatchWeightTransaction>(Token);
            if (ObjectType.Equals("CT_WMS_OINC"))
                return CoreManager.GetUDO<InventoryCounting.Header.InventoryCountingHeader>(Token);
            if (ObjectType.Equals("CT_WMS_INC1"))
                return CoreManager.GetUDO<InventoryCounting.Lines.InventoryCountingLines>(Token);
            if (ObjectType.Equals("CT_WMS_OBAR"))
                return CoreManager.GetUDO<Barcoder.BarcodeDecoderUDO>(Token);
            if (ObjectType.Equals("CT_WMS_OBDA"))
                return CoreManager.GetUDO<Barcoder.BarcodeDecoderAssignmentUDO>(Token);
            if (ObjectType.Equals("CT_WMS_OINU"))
                return CoreManager.GetUDO<InventoryCounting.Header.InventoryCountingHeaderUDFUDO>(Token);
            if (ObjectType.Equals("CT_WMS_INU1"))
                return CoreManager.GetUDO<InventoryCounting.Lines.InventoryCountingLineUDFUDO>(Token);
            if (ObjectType.Equals("CT_WMS_OSUA"))
                return CoreManager.GetUDO<StorageUnitAction.Lines.StorageUnitActionLines>(Token);
            // An unknown code yields null rather than an exception.
            return null;
        }

        public override double GetCurrentDBVersion(string Token)
        {
            // Token is ignored; the same constant 1.71 that was handed to the base constructor is
            // returned.
            return DbVersion;
        }

        public override bool ImplementObject(string ObjectType)
        {
            // True only for an exact, case-sensitive match with one of the codes CreateObject
            // handles, e.g. "CT_WMS_OSUA" gives true and "CT_WMS_OSUX" gives false.
            return (ObjectType.Equals("CT_WMS_OCCT") ||
                    ObjectType.Equals("CT_WMS_OWTT") ||
                    ObjectType.Equals("CT_WMS_OSTU") ||
                    ObjectType.Equals("CT_WMS_OVDA") ||
                    ObjectType.Equals("CT_CW_OBTN") ||
                    ObjectType.Equals("CT_CW_OBTR") ||
                    ObjectType.Equals("CT_WMS_OINC") ||
                    ObjectType.Equals("CT_WMS_INC1") ||
                    ObjectType.Equals("CT_WMS_OBAR")||
                    ObjectType.Equals("CT_WMS_OBDA")||
                    ObjectType.Equals("CT_WMS_OINU") ||
                    ObjectType.Equals("CT_WMS_INU1") ||
                    ObjectType.Equals("CT_WMS_OSUA")
            );
        }


    }
}
