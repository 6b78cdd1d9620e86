/*
 * Contract for picking the SqlKata compiler that suits a company's database.
 */
using CylaLia.BaseLayer.DI;
using SqlKata.Compilers;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public interface ISqlKataCompilersFactory
    {
        Compiler GetCompiler(Company company);
    }
}
