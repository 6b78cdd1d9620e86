/*
 * Scales form layout XML by a factor taken from the application's font height. GetFontScale gives
 * the factor, UpdateFormScale parses the XML and scales the first form element's size and the left
 * and width of every item element, and SetScaleAttributes rewrites each attribute as an integer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;

namespace CylaLia.Core.UI.Tools
{
    public static class ScalerCreatedForm
    {
        public static float GetFontScale()
        {
            // A font height of 13 gives 1.3 after rounding to one decimal.
            var actualFontScale = Connection.ConnectionHolder.Application.FontHeight / 10.0f;
            var scale = (float)Math.Round(actualFontScale, 1);

            return scale;
        }

        public static string UpdateFormScale(string xml, float scale)
        {
            try
            {
                XDocument xDoc = XDocument.Parse(xml);
                var node = xDoc.FirstNode;

                // Picks the first element named form that has any attribute; if none exists, only
                // the items are scaled.
                var root = xDoc.Descendants().FirstOrDefault(p => p.Name == "form" && p.HasAttributes);

                if (root != null)
                {
                    // RESIZE THE FORM
                    SetScaleAttributes(root, new List<string> { "width", "height", "client_width", "client_height" }, scale);
                }

                // RESIZE THE CONTROLS
                var resizeElements = new List<string> { "left", "width" };
                foreach (var field in xDoc.Descendants("item"))
                {
                    if (field != null && field.HasAttributes)
                    {
                        SetScaleAttributes(field, resizeElements, scale);
                    }
                }

                return xDoc.ToString();
            }
            catch (Exception ex)
            {
                // Any parsing or processing failure returns an empty string instead of throwing.
                return "";
            }
        }


        public static void SetScaleAttributes(XElement xelement, List<string> list, float scale)
        {
            foreach (var attribute in list)
            {
                if (xelement.Attribute(attribute) != null && !string.IsNullOrWhiteSpace(xelement.Attribute(attribute).Value))
                {
                    try
                    {
                        var attr = xelement.Attribute(attribute);
                        // The product is truncated toward zero: 75 at scale 1.3 is 97.5, stored as
                        // 97. Text that is not an integer, such as "10.5", throws and leaves the
                        // attribute unchanged.
                        var newWidth = (int)(Convert.ToInt32(xelement.Attribute(attribute).Value) * scale);
                        attr.Value = newWidth.ToString();
                    }
                    catch
                    {
                        // some of attributes are not a number; ignore
                    }
                }
            }
        }
    }
}
