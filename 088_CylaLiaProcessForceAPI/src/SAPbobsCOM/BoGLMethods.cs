/*
 * Embedded COM interop enum of G/L method choices, numbered 0 to 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// The values follow declaration order and must match the COM type library.
    /// </summary>
    [Guid("89EFD953-2633-425A-961F-555A64011E04"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoGLMethods")]
    public enum BoGLMethods
    {
        glm_WH,
        glm_ItemClass,
        glm_ItemLevel
    }
}
