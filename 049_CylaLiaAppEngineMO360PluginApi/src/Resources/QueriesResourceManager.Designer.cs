namespace CylaLia.AppEngine.MO360.Plugin.Api.Resources {
    using CylaLia.Core2.Connection;

    class QueriesResourceManager
    {
        private static global::System.Resources.ResourceManager _manager;
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                if(_manager==null)
                {
                    switch(ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _manager = new global::System.Resources.ResourceManager(typeof(MSSQL));
                            break;
                        case DatabaseType.Hana:
                            _manager = new global::System.Resources.ResourceManager(typeof(HANA));
                            break;
                    }


                }
              return _manager;  
            }
        }

        public static string GetResurce(string  ResourceName)
        {
            return Manager.GetString(ResourceName);
        }
    }
}
