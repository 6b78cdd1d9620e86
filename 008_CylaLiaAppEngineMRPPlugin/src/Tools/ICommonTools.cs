/*
 * Turns an XML string into a plain object for returning.
 */
using System;

namespace CylaLia.AppEngine.MRPPlugin.Tools
{
    interface ICommonTools
    {
        Object XmlToObject(string xml);
    }
}
