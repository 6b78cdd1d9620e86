/*
 * Holds one nutrient record as plain properties: the key and system fields Code through UserSign,
 * then the U_ fields that NutrientSerializer copies to and from INutrient. The serializer's Update
 * skips every U_ field that is null here, so null means "no value given" and the record keeps its
 * current value.
 */
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class Nutrient : IHasUdfs
    {


        public System.String Code { get; set; }
        public System.String Name { get; set; }
        public System.Int32? DocEntry { get; set; }
        public System.String Object { get; set; }
        public System.Int32? LogInst { get; set; }
        public System.Int32? UserSign { get; set; }
        public System.String U_PFVersion { get; set; }
        public System.String U_PFDBVersion { get; set; }
        public System.String U_Code { get; set; }
        public System.String U_Desc { get; set; }
        public System.String U_UoM { get; set; }
        public System.String U_CatCode { get; set; }
        public System.String U_AltCode { get; set; }
        public System.String U_Remarks { get; set; }


    }
}
