/*
 * Base for jobs that work on a database. The connection is given at construction and kept for the
 * job's life, while CompanyInfo is fetched from the container anew on each access.
 */
using StructureMap;
using System.Data.Common;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs
{
    public abstract class DatabaseJob : Job
    {
        private readonly DbConnection _dbConnection;

        protected DatabaseJob(DbConnection dbConnection, IContainer container)
       : base(container)
        {
            _dbConnection = dbConnection;
        }

        protected DbConnection DBConnection
        {
            get { return _dbConnection; }
        }

        protected CompanyInfo CompanyInfo { get { return Container.GetInstance<CompanyInfo>(); } }
    }
}
