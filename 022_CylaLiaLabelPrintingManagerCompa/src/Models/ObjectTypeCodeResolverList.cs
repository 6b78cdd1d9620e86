/*
 * Looks up a target object type code for a source code in a plain public list.
 */
using System;using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Manager.Companies.Models
{
    public class ObjectTypeCodeResolverList
    {
        public List<ObjectTypeCodeResolver> CodeResovlerList = new List<ObjectTypeCodeResolver>();

        /// <summary>
        /// Matches by string, so a source of "17" finds code 17 and returns its target as text,
        /// such as "42". A source of "017" finds nothing and yields null, as does an empty list.
        /// </summary>
        public string this[string source] =>  CodeResovlerList.FirstOrDefault(c => c.TemplateSourceCode.ToString() == source)?.TemplateTargetCode.ToString();
    }

    public class ObjectTypeCodeResolver
    {
        public string TemplateName { get; set; }
        public int TemplateSourceCode { get; set; }
        public int TemplateTargetCode { get; set; }
    }
}
