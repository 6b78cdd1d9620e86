/*
 * Two key-based callbacks that return a JToken; the set variant also receives the current token.
 */
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Json
{
    public delegate JToken BeforeGet(string key, JToken token);

    public delegate JToken BeforeSet(string key, JToken currentToken, JToken token);
}
