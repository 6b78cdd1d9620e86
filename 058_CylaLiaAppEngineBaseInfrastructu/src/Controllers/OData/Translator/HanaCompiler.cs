/*
 * A SqlKata compiler with engine code "hana", so queries can attach HANA-only clauses under that
 * code.
 */
using SqlKata.Compilers;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public class HanaCompiler : Compiler
    {
        public static readonly string ENGINE_CODE = "hana";
        public override string EngineCode { get; } = ENGINE_CODE;

        public bool UseLegacyPagination { get; set; }
    }
}
