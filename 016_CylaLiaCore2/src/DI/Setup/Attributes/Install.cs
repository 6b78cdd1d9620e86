/*
 * Marker attribute without data or logic; only its presence can be detected.
 */
using System;

namespace CylaLia.Core2.DI.Setup.Attributes
{
   public class Install : Attribute
    {
       
        public Install()
        {
        }
    }
}
