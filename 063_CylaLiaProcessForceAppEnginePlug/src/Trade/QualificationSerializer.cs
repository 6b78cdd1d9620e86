/*
 * Converts a trade qualification child line between its stored object and the plugin's
 * Qualification model, in both directions. ToModel copies each stored field across and then calls
 * the base class's UDFsToModel. Update and FillNew run the same body: each U_ field is written
 * only when the model value differs from its type default. FillNewExtended first sets Code,
 * Object, LogInst and U_LineNum through the string indexer, then applies the same guarded writes.
 */
using System;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Trade
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade;
    public class QualificationSerializer : ProcessForceUdoChildBeanSerializer<Qualification, IQualification>
    {
        
        public override Qualification ToModel(IQualification udoChild)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            var result = new Qualification();

            // These system fields and U_LineNum are read here but written back only by
            // FillNewExtended; Update and FillNew leave them alone.
            result.Code = udoChild.Code;
			
			result.Object = udoChild.Object;
			
			result.LogInst = udoChild.LogInst;
			
			result.U_QualificationCode = udoChild.U_QualificationCode;
			
			result.U_Description = udoChild.U_Description;
			
			result.U_Class = udoChild.U_Class;
			
			result.U_LineNum = udoChild.U_LineNum;
			

            UDFsToModel(udoChild, result);
            return result;
        }
        public override IQualification Update(IQualification udoChild, Qualification model)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            
            // A value equal to its type default counts as not supplied, so Update cannot reset a
            // field to that default; if U_Description is a string, for example, null keeps the
            // stored text while an empty string replaces it.
            if (model.U_QualificationCode != default)
			{
				udoChild.U_QualificationCode = model.U_QualificationCode;
			}

			if (model.U_Description != default)
			{
				udoChild.U_Description = model.U_Description;
			}

			if (model.U_Class != default)
			{
				udoChild.U_Class = model.U_Class;
			}


            // Runs after the explicit fields on each write path, always with true as its flag.
            UDFsToUdo(udoChild, model, true);
			
            return udoChild;
        }
        public override IQualification FillNew(IQualification udoChild, Qualification model)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            
            if (model.U_QualificationCode != default)
			{
				udoChild.U_QualificationCode = model.U_QualificationCode;
			}

			if (model.U_Description != default)
			{
				udoChild.U_Description = model.U_Description;
			}

			if (model.U_Class != default)
			{
				udoChild.U_Class = model.U_Class;
			}


            UDFsToUdo(udoChild, model, true);
			
            return udoChild;
        }
        protected override IQualification FillNewExtended(IQualification udoChild, Qualification model)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            // Indexer writes by column name are unconditional, so default values are stored as
            // given, unlike the guarded U_ fields below.
            udoChild["Code"] = model.Code;;
			
			udoChild["Object"] = model.Object;;
			
			udoChild["LogInst"] = model.LogInst;;
			
			udoChild["U_LineNum"] = model.U_LineNum;;
			
			if (model.U_QualificationCode != default)
			{
				udoChild.U_QualificationCode = model.U_QualificationCode;
			}

			if (model.U_Description != default)
			{
				udoChild.U_Description = model.U_Description;
			}

			if (model.U_Class != default)
			{
				udoChild.U_Class = model.U_Class;
			}


            UDFsToUdo(udoChild, model, true);
			
            return udoChild;
        }
    }
}
