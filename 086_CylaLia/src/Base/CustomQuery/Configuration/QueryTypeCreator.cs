/*
 * Lazily creates one shared QueryTypeCreator the first time Manager is read, then returns that
 * same instance on every later read.
 */
namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        /// <summary>
        /// Stays null until Manager is first read.
        /// </summary>
        private static QueryTypeCreator _manager { get; set; }

        public static QueryTypeCreator Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new QueryTypeCreator();
                }
                return _manager;
            }
        }
    }
}
