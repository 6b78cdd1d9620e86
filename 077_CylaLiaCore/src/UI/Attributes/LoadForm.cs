/*
 * Attribute that bundles a form type string, an XML path, a list of menu IDs and two licence
 * requirement levels, each taken straight from constructor arguments.
 */
namespace CylaLia.Core.UI.Attributes
{
    using System;

    public class LoadForm : Attribute
    {
        public string _FormTypeEx { get; set; }
        public string _XmlPath { get; set; }
        public string[] _MenuIDS { get; set; }
        public RequiredLicenceType MinLicenceRequired { get; set; }
        public RequiredLicenceType ViewLicenceMode { get; set; }
        /// <summary>
        /// If omitted, the minimum licence defaults to AnyExceptIndirectAccess and the view mode to
        /// None; the menu ID array is stored by reference, so later changes to the caller's array
        /// show through _MenuIDS.
        /// </summary>
        public LoadForm(string FormTypeEx, string XmlPath, string[] MenueIDs, RequiredLicenceType minLicenceRequired = RequiredLicenceType.AnyExceptIndirectAccess,RequiredLicenceType viewMode = RequiredLicenceType.None)
        {
            this._XmlPath = XmlPath;
            this._MenuIDS = MenueIDs;
            this._FormTypeEx = FormTypeEx;
            this.MinLicenceRequired = minLicenceRequired;
            this.ViewLicenceMode = viewMode;
        }
    }
}
