/*
 * Picks a SqlKata compiler per company: a new HanaCompiler when the database server type is HANA,
 * otherwise a new SqlServerCompiler.
 */
using CylaLia.BaseLayer.DI;
using SqlKata.Compilers;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public class SqlKataCompilersFactory : ISqlKataCompilersFactory
    {
        public Compiler GetCompiler(Company company)
        {
            if (company.DbServerType == BoDataServerTypes.dst_HANADB)
                return new HanaCompiler();

            return new SqlServerCompiler();
        }
    }
}
