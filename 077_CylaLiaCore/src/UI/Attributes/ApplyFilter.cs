/*
 * Attribute that carries a list of form type strings, keeping the array exactly as passed to its
 * constructor.
 */
namespace CylaLia.Core.UI.Attributes
{
    using System;

    public class ApplyFilter : Attribute
    {
        public string[] FormTypeList { get; set; }

        public ApplyFilter(params string[] filters)
        {
            FormTypeList = filters;
        }
    }
}
