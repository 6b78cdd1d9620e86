/*
 * Describes the serialization library to the core framework: its name, version numbers,
 * translation source and a factory for its object types. The constructor passes the three
 * constants to the base class, hooks up the translation delegate and fills the list of supported
 * type codes. ImplementObject answers from that list, and CreateObject turns each code into a
 * GetUDO call bound to the caller's token. The list and the CreateObject branches hold the same 16
 * codes and must be kept in step: a code added only to the list passes ImplementObject but gets
 * null from CreateObject. GetCurrentDBVersion does not query the database and returns the compiled
 * constant.
 */
using CylaLia.Core2;
using CylaLia.Core2.Translations;
using CylaLia.Serialization.Objects.AllocatedSerialNumber;
using CylaLia.Serialization.Objects.SerializationAttribute;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using CylaLia.Serialization.Objects.SerializationMasterData;
using CylaLia.Serialization.Objects.SerializationPool;
using CylaLia.Serialization.Objects.SerializationRule;
using CylaLia.Serialization.Objects.SerializationTemplate;
using CylaLia.Serialization.Objects.SerializationTransactions;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CylaLia.Serialization
{
    public class SerializationInfo : CoreInfo
    {
        public const string Name = "Serialization";

        public const string NameVersion = "2.0.0.4";
        /// <summary>
        /// The same constant goes to the base constructor and comes back from GetCurrentDBVersion,
        /// so both always report one value.
        /// </summary>
        public const double DbVersion = 676.3;
        /// <summary>
        /// Each entry is an exact, case-sensitive type code checked by ImplementObject.
        /// </summary>
        private List<string> implementedObjects = new List<string>();
        public SerializationInfo() : base(Name, NameVersion, DbVersion)
        {
            // The base class gets translation data only through this delegate, so it must be set
            // before any translation is requested.
            this.TranslationInvoker = new TranslationStreamDelegate(this.GetTranslations);
            implementedObjects.Add("CT_SR_AllocatedSN");
            implementedObjects.Add("CT_SR_Pool");
            implementedObjects.Add("CT_SR_Rule");
            implementedObjects.Add("CT_SR_Transactions");
            implementedObjects.Add("CT_SR_Template");
            implementedObjects.Add("CT_SR_Attribute");
            implementedObjects.Add("CT_SR_MasterData");
            implementedObjects.Add("CT_SR_Document");
            implementedObjects.Add("CT_SR_CA_Document");
            implementedObjects.Add("CT_SR_Doc_BN");
            implementedObjects.Add("CT_SR_CA_Doc_BN");
            implementedObjects.Add("CT_SR_Doc_SN");
            implementedObjects.Add("CT_SR_CA_Doc_SN");

            implementedObjects.Add("CT_SR_Doc_SU");
            implementedObjects.Add("CT_SR_CA_Doc_SU");

            // The only code without the CT_SR_ prefix; CreateObject maps it to
            // PackagingInstruction.
            implementedObjects.Add("CT_WMS_OPKI");
        }

        /// <summary>
        /// translationsType is ignored, so every request gets the same embedded resource;
        /// GetManifestResourceStream returns null when no resource has that name.
        /// </summary>
        private Stream GetTranslations(TranslationsTypes translationsType)
        {
            string Path = "CylaLia.Serialization.Translations.messages.xml";
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(Path);
        }

        /// <summary>
        /// Comparison is ordinal and case-sensitive, so "ct_sr_pool" falls through to null, and a
        /// null ObjectType throws NullReferenceException on the first Equals.
        /// </summary>
        public override object CreateObject(string Token, string ObjectType)
        {
            if (ObjectType.Equals("CT_SR_AllocatedSN"))
                return CoreManager.GetUDO<AllocatedSerialNumber>(Token);
            if (ObjectType.Equals("CT_SR_Pool"))
                return CoreManager.GetUDO<SerializationPool>(Token);
            if (ObjectType.Equals("CT_SR_Rule"))
                return CoreManager.GetUDO<SerializationRule>(Token);
            if (ObjectType.Equals("CT_SR_Transactions"))
                return CoreManager.GetUDO<SerializationTransactions>(Token);
            if (ObjectType.Equals("CT_SR_Template"))
                return CoreManager.GetUDO<SerializationTemplate>(Token);
            if (ObjectType.Equals("CT_SR_Attribute"))
                return CoreManager.GetUDO<SerializationAttribute>(Token);
            if (ObjectType.Equals("CT_SR_MasterData"))
                return CoreManager.GetUDO<SerializationMasterData>(Token);
            if (ObjectType.Equals("CT_SR_Document"))
                return CoreManager.GetUDO<DocumentMasterData>(Token);
            if (ObjectType.Equals("CT_SR_CA_Document"))
                return CoreManager.GetUDO<CADocumentMasterData>(Token);
            if (ObjectType.Equals("CT_SR_Doc_BN"))
                return CoreManager.GetUDO<TransactionBatchNumber>(Token);
            if (ObjectType.Equals("CT_SR_CA_Doc_BN"))
                return CoreManager.GetUDO<CATransactionBatchNumber>(Token);
            if (ObjectType.Equals("CT_SR_Doc_SN"))
                return CoreManager.GetUDO<TransactionSerialNumber>(Token);
            if (ObjectType.Equals("CT_SR_CA_Doc_SN"))
                return CoreManager.GetUDO<CATransactionSerialNumber>(Token);

            if (ObjectType.Equals("CT_SR_Doc_SU"))
                return CoreManager.GetUDO<TransactionStorageUnitHierarchy>(Token);
            if (ObjectType.Equals("CT_SR_CA_Doc_SU"))
                return CoreManager.GetUDO<CATransactionStorageUnitHierarchy>(Token);

            if (ObjectType.Equals("CT_WMS_OPKI"))
                return CoreManager.GetUDO<PackagingInstruction>(Token);

            // Any code not matched above gives null, and callers must handle it.
            return null;
        }

        /// <summary>
        /// Token is unused, so the result is the same for every company.
        /// </summary>
        public override double GetCurrentDBVersion(string Token)
        {
            return DbVersion;
        }

        /// <summary>
        /// List lookup, case-sensitive; null or an unlisted code gives false.
        /// </summary>
        public override bool ImplementObject(string ObjectType)
        {
            return implementedObjects.Contains(ObjectType);
        }
    }
}
