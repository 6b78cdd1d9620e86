/*
 * Holds one help configuration record as plain properties: the key and system fields Code through
 * UserSign, two version strings, and the form type, item unique id and help file path that
 * HelpConfigSerializer copies to and from IHelpConfig.
 */
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.HelpConfig
{
    public class HelpConfig : IHasUdfs
    {


        public System.String Code { get; set; }
        public System.String Name { get; set; }
        public System.Int32? DocEntry { get; set; }
        public System.String Object { get; set; }
        public System.Int32? LogInst { get; set; }
        public System.Int32? UserSign { get; set; }
        public System.String U_PFVersion { get; set; }
        public System.String U_PFDBVersion { get; set; }
        public System.String U_FormType { get; set; }
        public System.String U_ItemUniqueId { get; set; }
        public System.String U_HelpFilePath { get; set; }


    }
}
