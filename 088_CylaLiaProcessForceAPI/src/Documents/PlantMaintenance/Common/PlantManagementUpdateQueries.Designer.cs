namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common {
    /// <summary>
    ///   A strongly-typed resource class for the queries that find the rows depending on a class or
    ///   category entry (the update counterpart of PlantManagementDeleteQueries).
    /// </summary>
    internal class PlantManagementUpdateQueries {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal PlantManagementUpdateQueries() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PlantManagementUpdateQueries", typeof(PlantManagementUpdateQueries).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string Category {
            get {
                return ResourceManager.GetString("Category");
            }
        }
        
        internal static string Class {
            get {
                return ResourceManager.GetString("Class");
            }
        }
    }
}
