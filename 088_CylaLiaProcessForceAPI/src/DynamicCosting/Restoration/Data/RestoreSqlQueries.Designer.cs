namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data
{
    /// <summary>
    /// The SQL texts of the costing restoration, by name, from the RestoreSqlQueries resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RestoreSqlQueries {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RestoreSqlQueries() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data.RestoreSqlQueries", typeof(RestoreSqlQueries).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CheckArchiveDataRestoreStatus {
            get {
                return ResourceManager.GetString("CheckArchiveDataRestoreStatus", resourceCulture);
            }
        }
        
        internal static string DeleteResourceCostingHeaderRow {
            get {
                return ResourceManager.GetString("DeleteResourceCostingHeaderRow", resourceCulture);
            }
        }
        
        internal static string DeleteResourceCostingHeaderRowHana {
            get {
                return ResourceManager.GetString("DeleteResourceCostingHeaderRowHana", resourceCulture);
            }
        }
        
        internal static string GetDefaultTypePriceListConfiguration {
            get {
                return ResourceManager.GetString("GetDefaultTypePriceListConfiguration", resourceCulture);
            }
        }
        
        internal static string GetResourceCostingToDeleteData {
            get {
                return ResourceManager.GetString("GetResourceCostingToDeleteData", resourceCulture);
            }
        }
        
        internal static string GetRestoreResourceData {
            get {
                return ResourceManager.GetString("GetRestoreResourceData", resourceCulture);
            }
        }
        
        internal static string GetRestoreResourceDataHana {
            get {
                return ResourceManager.GetString("GetRestoreResourceDataHana", resourceCulture);
            }
        }
        
        internal static string GetRestoreResourceHeaderValues {
            get {
                return ResourceManager.GetString("GetRestoreResourceHeaderValues", resourceCulture);
            }
        }
        
        internal static string ResetItemCostingUpdateDateAndTime {
            get {
                return ResourceManager.GetString("ResetItemCostingUpdateDateAndTime", resourceCulture);
            }
        }
        
        internal static string ResetResourceCostingUpdateDateAndTime {
            get {
                return ResourceManager.GetString("ResetResourceCostingUpdateDateAndTime", resourceCulture);
            }
        }
    }
}
