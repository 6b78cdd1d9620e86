/*
 * Chooses which parts of a query translation apply: select, where, order-by and top. Each part is
 * a distinct power of two, so parts combine with bitwise OR.
 */
using CylaLia.AppEngine.Base.Infrastructure.Annotation;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Database;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using Microsoft.OData.UriParser;
using Microsoft.OData.Edm;
using System.Reflection.Emit;
using System.Web.Http;
using Expression = System.Linq.Expressions.Expression;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public enum TranslateOptions
    {
        SELECT = 1,
        WHERE = 2,
        ORDERBY = 4,
        TOP = 8,
        /// <summary>
        /// 15 is 1|2|4|8. Testing a part works as (options &amp; WHERE) != 0, and for ALL that
        /// gives 15 &amp; 2 = 2.
        /// </summary>
        ALL = 15 // select | where | orderby | top
    }
}
