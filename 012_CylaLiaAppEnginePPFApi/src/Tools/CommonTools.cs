/*
 * Implements ICommonTools as a stateless class whose only member is an empty constructor.
 */
using System.Xml.Serialization;

namespace CylaLia.AppEngine.PPF.Api.Tools
{
    public class CommonTools : ICommonTools
    {
        public CommonTools()
        { }
    }
}
