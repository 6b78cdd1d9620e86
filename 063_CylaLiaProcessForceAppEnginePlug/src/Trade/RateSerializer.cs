/*
 * Converts a trade rate child line between its stored object and the plugin's Rate model. ToModel
 * copies each field across, casting the hour type between the two HourType enums, and then calls
 * UDFsToModel. Update, FillNew and FillNewExtended apply the same guarded writes, where a model
 * value at its default leaves the stored field untouched. Only FillNewExtended also sets Code,
 * Object, LogInst and U_LineNum through the string indexer.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Trade
{
    public class RateSerializer : ProcessForceUdoChildBeanSerializer<Rate, IRate>
    {
        
        public override Rate ToModel(IRate udoChild)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            var result = new Rate();

            result.Code = udoChild.Code;
			
			result.Object = udoChild.Object;
			
			result.LogInst = udoChild.LogInst;
			
			// The cast between the stored and the model HourType enums goes by underlying numeric
			// value, not by member name, so both enums must keep matching numbers for each hour
			// type.
			result.U_TypeOfHours = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.HourType?)(udoChild.U_TypeOfHours);
			
			result.U_Department = udoChild.U_Department;
			
			result.U_HourlyRate = udoChild.U_HourlyRate;
			
			result.U_StartDate = udoChild.U_StartDate;
			
			result.U_EndDate = udoChild.U_EndDate;
			
			result.U_Currency = udoChild.U_Currency;
			
			result.U_LineNum = udoChild.U_LineNum;
			

            UDFsToModel(udoChild, result);
            return result;
        }
        public override IRate Update(IRate udoChild, Rate model)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            
            // U_TypeOfHours is nullable, so its default is null: only an absent value is skipped,
            // and .Value is reached only when a value is present.
            if (model.U_TypeOfHours != default)
			{
				udoChild.U_TypeOfHours = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.HourType)(model.U_TypeOfHours.Value);
			}

			if (model.U_Department != default)
			{
				udoChild.U_Department = model.U_Department;
			}

			// The guard compares with null, not zero: a model rate of 0 is written, and only a
			// null rate keeps the stored one; the value is converted to double for the stored
			// field.
			if (model.U_HourlyRate != default)
			{
				udoChild.U_HourlyRate = (double)model.U_HourlyRate.Value;
			}

			// As with the rate, a null date skips the write, so Update can change a start or end
			// date but cannot clear one.
			if (model.U_StartDate != default)
			{
				udoChild.U_StartDate = model.U_StartDate.Value;
			}

			if (model.U_EndDate != default)
			{
				udoChild.U_EndDate = model.U_EndDate.Value;
			}

			if (model.U_Currency != default)
			{
				udoChild.U_Currency = model.U_Currency;
			}


            UDFsToUdo(udoChild, model, true);
			
            return udoChild;
        }
        public override IRate FillNew(IRate udoChild, Rate model)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            
            if (model.U_TypeOfHours != default)
			{
				udoChild.U_TypeOfHours = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.HourType)(model.U_TypeOfHours.Value);
			}

			if (model.U_Department != default)
			{
				udoChild.U_Department = model.U_Department;
			}

			if (model.U_HourlyRate != default)
			{
				udoChild.U_HourlyRate = (double)model.U_HourlyRate.Value;
			}

			if (model.U_StartDate != default)
			{
				udoChild.U_StartDate = model.U_StartDate.Value;
			}

			if (model.U_EndDate != default)
			{
				udoChild.U_EndDate = model.U_EndDate.Value;
			}

			if (model.U_Currency != default)
			{
				udoChild.U_Currency = model.U_Currency;
			}


            UDFsToUdo(udoChild, model, true);
			
            return udoChild;
        }
        protected override IRate FillNewExtended(IRate udoChild, Rate model)
        {
            var parent = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.ITrade;
            udoChild["Code"] = model.Code;;
			
			udoChild["Object"] = model.Object;;
			
			udoChild["LogInst"] = model.LogInst;;
			
			// U_LineNum is set only on this path; Update and FillNew never write it.
			udoChild["U_LineNum"] = model.U_LineNum;;
			
			if (model.U_TypeOfHours != default)
			{
				udoChild.U_TypeOfHours = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.HourType)(model.U_TypeOfHours.Value);
			}

			if (model.U_Department != default)
			{
				udoChild.U_Department = model.U_Department;
			}

			if (model.U_HourlyRate != default)
			{
				udoChild.U_HourlyRate = (double)model.U_HourlyRate.Value;
			}

			if (model.U_StartDate != default)
			{
				udoChild.U_StartDate = model.U_StartDate.Value;
			}

			if (model.U_EndDate != default)
			{
				udoChild.U_EndDate = model.U_EndDate.Value;
			}

			if (model.U_Currency != default)
			{
				udoChild.U_Currency = model.U_Currency;
			}


            // Called last, after all explicit fields, with the same true flag as Update and
            // FillNew.
            UDFsToUdo(udoChild, model, true);
			
            return udoChild;
        }
    }
}
