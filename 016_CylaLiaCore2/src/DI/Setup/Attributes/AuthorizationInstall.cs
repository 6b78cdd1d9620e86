/*
 * Marker attribute with no data; only its presence can be detected.
 */
using System;

namespace CylaLia.Core2.DI.Setup.Attributes
{
  public class AuthorizationInstall:Attribute
    {
        public AuthorizationInstall()
        {
        }
    }
}
