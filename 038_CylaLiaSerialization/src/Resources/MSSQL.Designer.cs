namespace CylaLia.Serialization.Resources {
    /// <summary>
    ///   Klasa zasobów fortecznie typowanych służąca do wyszukiwania zlokalizowanych ciągów itp.
    /// </summary>
    // Wygenerowano automatycznie za pomocą klasy StronglyTypedResourceBuilder
    // klasy za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik .ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MSSQL {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MSSQL() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CylaLia.Serialization.Resources.MSSQL", typeof(MSSQL).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Używa właściwości CurrentUICulture bieżącego wątku w ramach przeszukiwań
        ///   zasobów za pomocą tej fortecznie typowanej klasy zasobów.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CheckIfAttributeIsUsedInTemplates {
            get {
                return ResourceManager.GetString("CheckIfAttributeIsUsedInTemplates", resourceCulture);
            }
        }
        
        internal static string CheckIfBatchExistsForItemCode {
            get {
                return ResourceManager.GetString("CheckIfBatchExistsForItemCode", resourceCulture);
            }
        }
        
        internal static string CheckIfCADocumentMasterDataExists {
            get {
                return ResourceManager.GetString("CheckIfCADocumentMasterDataExists", resourceCulture);
            }
        }
        
        internal static string CheckIfCAStorageUnitExists {
            get {
                return ResourceManager.GetString("CheckIfCAStorageUnitExists", resourceCulture);
            }
        }
        
        internal static string CheckIfItemCodeExists {
            get {
                return ResourceManager.GetString("CheckIfItemCodeExists", resourceCulture);
            }
        }
        
        internal static string CheckIfItemGroupExists {
            get {
                return ResourceManager.GetString("CheckIfItemGroupExists", resourceCulture);
            }
        }
        
        internal static string CheckIfLocalizationForWarehouseExists {
            get {
                return ResourceManager.GetString("CheckIfLocalizationForWarehouseExists", resourceCulture);
            }
        }
        
        internal static string CheckIfPoolCodeExists {
            get {
                return ResourceManager.GetString("CheckIfPoolCodeExists", resourceCulture);
            }
        }
        
        internal static string CheckIfPoolUsedInSerialMasterData {
            get {
                return ResourceManager.GetString("CheckIfPoolUsedInSerialMasterData", resourceCulture);
            }
        }
        
        internal static string CheckIfPoolUsedInTemplates {
            get {
                return ResourceManager.GetString("CheckIfPoolUsedInTemplates", resourceCulture);
            }
        }
        
        internal static string CheckIfRevisionForItemCodeExists {
            get {
                return ResourceManager.GetString("CheckIfRevisionForItemCodeExists", resourceCulture);
            }
        }
        
        internal static string CheckIfRuleForGroupItemRevisionAlradyExists {
            get {
                return ResourceManager.GetString("CheckIfRuleForGroupItemRevisionAlradyExists", resourceCulture);
            }
        }
        
        internal static string CheckIfSnForPoolCodeExists {
            get {
                return ResourceManager.GetString("CheckIfSnForPoolCodeExists", resourceCulture);
            }
        }
        
        internal static string CheckIfTemplateExists {
            get {
                return ResourceManager.GetString("CheckIfTemplateExists", resourceCulture);
            }
        }
        
        internal static string CheckIfTemplateIsUsedInRules {
            get {
                return ResourceManager.GetString("CheckIfTemplateIsUsedInRules", resourceCulture);
            }
        }
        
        internal static string CheckIfTemplateIsUsedInSerialMasterData {
            get {
                return ResourceManager.GetString("CheckIfTemplateIsUsedInSerialMasterData", resourceCulture);
            }
        }
        
        internal static string CheckIfWarehouseExists {
            get {
                return ResourceManager.GetString("CheckIfWarehouseExists", resourceCulture);
            }
        }
        
        internal static string GetAttributeDataType {
            get {
                return ResourceManager.GetString("GetAttributeDataType", resourceCulture);
            }
        }
        
        internal static string GetAttributeName {
            get {
                return ResourceManager.GetString("GetAttributeName", resourceCulture);
            }
        }
        
        internal static string GetCADocumentMasterDataBatchesCodes {
            get {
                return ResourceManager.GetString("GetCADocumentMasterDataBatchesCodes", resourceCulture);
            }
        }
        
        internal static string GetCADocumentMasterDataCodeByDocEntry {
            get {
                return ResourceManager.GetString("GetCADocumentMasterDataCodeByDocEntry", resourceCulture);
            }
        }
        
        internal static string GetCADocumentMasterDataSerialsCodes {
            get {
                return ResourceManager.GetString("GetCADocumentMasterDataSerialsCodes", resourceCulture);
            }
        }
        
        internal static string GetCADocumentMasterDataSUCodes {
            get {
                return ResourceManager.GetString("GetCADocumentMasterDataSUCodes", resourceCulture);
            }
        }
        
        internal static string GetCASerializationDocumentSNumbersForBatch {
            get {
                return ResourceManager.GetString("GetCASerializationDocumentSNumbersForBatch", resourceCulture);
            }
        }
        
        internal static string GetCodesOfAllAllocatedSerialNumbers {
            get {
                return ResourceManager.GetString("GetCodesOfAllAllocatedSerialNumbers", resourceCulture);
            }
        }
        
        internal static string GetDocumentMasterDataBatchesCodes {
            get {
                return ResourceManager.GetString("GetDocumentMasterDataBatchesCodes", resourceCulture);
            }
        }
        
        internal static string GetDocumentMasterDataCodeByDocEntry {
            get {
                return ResourceManager.GetString("GetDocumentMasterDataCodeByDocEntry", resourceCulture);
            }
        }
        
        internal static string GetDocumentMasterDataSerialsCodes {
            get {
                return ResourceManager.GetString("GetDocumentMasterDataSerialsCodes", resourceCulture);
            }
        }
        
        internal static string GetDocumentMasterDataSUCodes {
            get {
                return ResourceManager.GetString("GetDocumentMasterDataSUCodes", resourceCulture);
            }
        }
        
        internal static string GetPoolLastItemCode {
            get {
                return ResourceManager.GetString("GetPoolLastItemCode", resourceCulture);
            }
        }
        
        internal static string GetPoolLastRevision {
            get {
                return ResourceManager.GetString("GetPoolLastRevision", resourceCulture);
            }
        }
        
        internal static string GetPoolName {
            get {
                return ResourceManager.GetString("GetPoolName", resourceCulture);
            }
        }
        
        internal static string GetPoolUsedRecords {
            get {
                return ResourceManager.GetString("GetPoolUsedRecords", resourceCulture);
            }
        }
        
        internal static string GetRecalculatedRulesPositions {
            get {
                return ResourceManager.GetString("GetRecalculatedRulesPositions", resourceCulture);
            }
        }
        
        internal static string GetSerializationDocumentSNumbersForBatch {
            get {
                return ResourceManager.GetString("GetSerializationDocumentSNumbersForBatch", resourceCulture);
            }
        }
        
        internal static string GetTemplateAttributesGS1Dsc {
            get {
                return ResourceManager.GetString("GetTemplateAttributesGS1Dsc", resourceCulture);
            }
        }
    }
}
