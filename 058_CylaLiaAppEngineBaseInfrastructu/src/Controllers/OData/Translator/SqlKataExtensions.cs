/*
 * Shorthand for adding query changes that apply only when compiling with the HANA compiler.
 */
using System;
using SqlKata;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public static class SqlKataExtensions
    {
        public static Query ForHana(this Query src, Func<Query, Query> fn)
        {
            return src.For(HanaCompiler.ENGINE_CODE, fn);
        }
    }

}
