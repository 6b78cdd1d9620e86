namespace CylaLia.Serialization.Queries.BaseQueries {
    
    internal class BaseQueiresMSSQL : BaseQueries {
        
        public BaseQueiresMSSQL() {
        }
    }
}
