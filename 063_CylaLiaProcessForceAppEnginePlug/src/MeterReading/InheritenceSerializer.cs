/*
 * Maps meter reading inheritance lines between the plugin model and the IInheritence child object.
 * ToModel reads fifteen fields, including DocEntry, Object, LogInst and U_LineNum, and then calls
 * UDFsToModel. Update and FillNew write back only the eleven other U_ fields, each only when the
 * model holds a value. On the way in they convert numbers to double and convert U_Inherited
 * between two separate YesNoType enums. FillNewExtended also writes DocEntry, Object, LogInst and
 * U_LineNum through the string indexer, without guards.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MeterReading;
using System;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MeterReading
{
    public class InheritenceSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.MeterReading.Inheritence, IInheritence>
    {
        public override Models.Models.MeterReading.Inheritence ToModel(IInheritence udoChild)
        {
            // The cast throws InvalidCastException if the child does not implement
            // IAdvancedUDOChildBean, so every method here fails before touching any field when
            // given such an object.
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            var model = new Models.Models.MeterReading.Inheritence();
            model.DocEntry = udoChild.DocEntry;
            model.Object = udoChild.Object;
            model.LogInst = udoChild.LogInst;
            model.U_Level = udoChild.U_Level;
            model.U_MICode = udoChild.U_MICode;
            model.U_MeterType = udoChild.U_MeterType;
            model.U_MeterUnit = udoChild.U_MeterUnit;
            // A cast between two different YesNoType enums works by underlying number, not by
            // member name. The two enums must keep matching numeric values, and a number with no
            // matching member passes through without error.
            model.U_Inherited = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Inherited);
            model.U_Reading = udoChild.U_Reading;
            model.U_DerivedReading = udoChild.U_DerivedReading;
            model.U_CalculatedTotalUsage = udoChild.U_CalculatedTotalUsage;
            model.U_CalculatedUsageSinceInstall = udoChild.U_CalculatedUsageSinceInstall;
            model.U_TotalUsage = udoChild.U_TotalUsage;
            model.U_UsageSinceInstall = udoChild.U_UsageSinceInstall;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// Never writes DocEntry, Object, LogInst or U_LineNum, even when the model sets them. A
        /// null or valueless model field keeps the child's current value, while an empty string
        /// overwrites it.
        /// </summary>
        public override IInheritence Update(IInheritence udoChild, Models.Models.MeterReading.Inheritence model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            if (model.U_Level != null)
                udoChild.U_Level = model.U_Level;
            if (model.U_MICode != null)
                udoChild.U_MICode = model.U_MICode;
            if (model.U_MeterType != null)
                udoChild.U_MeterType = model.U_MeterType;
            if (model.U_MeterUnit != null)
                udoChild.U_MeterUnit = model.U_MeterUnit;
            // Reverse of the enum cast in ToModel; the same numeric-match rule applies.
            if (model.U_Inherited.HasValue)
                udoChild.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inherited.Value);
            // Each reading and usage value is cast to double. A model with only U_Reading = 12.5
            // changes that one field and leaves the five other numeric fields as they were.
            if (model.U_Reading.HasValue)
                udoChild.U_Reading = (double)model.U_Reading.Value;
            if (model.U_DerivedReading.HasValue)
                udoChild.U_DerivedReading = (double)model.U_DerivedReading.Value;
            if (model.U_CalculatedTotalUsage.HasValue)
                udoChild.U_CalculatedTotalUsage = (double)model.U_CalculatedTotalUsage.Value;
            if (model.U_CalculatedUsageSinceInstall.HasValue)
                udoChild.U_CalculatedUsageSinceInstall = (double)model.U_CalculatedUsageSinceInstall.Value;
            if (model.U_TotalUsage.HasValue)
                udoChild.U_TotalUsage = (double)model.U_TotalUsage.Value;
            if (model.U_UsageSinceInstall.HasValue)
                udoChild.U_UsageSinceInstall = (double)model.U_UsageSinceInstall.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Writes the same eleven fields as Update, with the same guards.
        /// </summary>
        public override IInheritence FillNew(IInheritence udoChild, Models.Models.MeterReading.Inheritence model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            if (model.U_Level != null)
                udoChild.U_Level = model.U_Level;
            if (model.U_MICode != null)
                udoChild.U_MICode = model.U_MICode;
            if (model.U_MeterType != null)
                udoChild.U_MeterType = model.U_MeterType;
            if (model.U_MeterUnit != null)
                udoChild.U_MeterUnit = model.U_MeterUnit;
            if (model.U_Inherited.HasValue)
                udoChild.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inherited.Value);
            if (model.U_Reading.HasValue)
                udoChild.U_Reading = (double)model.U_Reading.Value;
            if (model.U_DerivedReading.HasValue)
                udoChild.U_DerivedReading = (double)model.U_DerivedReading.Value;
            if (model.U_CalculatedTotalUsage.HasValue)
                udoChild.U_CalculatedTotalUsage = (double)model.U_CalculatedTotalUsage.Value;
            if (model.U_CalculatedUsageSinceInstall.HasValue)
                udoChild.U_CalculatedUsageSinceInstall = (double)model.U_CalculatedUsageSinceInstall.Value;
            if (model.U_TotalUsage.HasValue)
                udoChild.U_TotalUsage = (double)model.U_TotalUsage.Value;
            if (model.U_UsageSinceInstall.HasValue)
                udoChild.U_UsageSinceInstall = (double)model.U_UsageSinceInstall.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// The only path here that sets DocEntry, Object, LogInst and U_LineNum on the child.
        /// </summary>
        protected override IInheritence FillNewExtended(IInheritence udoChild, Models.Models.MeterReading.Inheritence model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            // These four go through the string indexer without a null or HasValue check. An unset
            // model value is therefore written as it is rather than skipped, unlike the guarded
            // fields below.
            udoChild["DocEntry"] = model.DocEntry;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Level != null)
                udoChild.U_Level = model.U_Level;
            if (model.U_MICode != null)
                udoChild.U_MICode = model.U_MICode;
            if (model.U_MeterType != null)
                udoChild.U_MeterType = model.U_MeterType;
            if (model.U_MeterUnit != null)
                udoChild.U_MeterUnit = model.U_MeterUnit;
            if (model.U_Inherited.HasValue)
                udoChild.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inherited.Value);
            if (model.U_Reading.HasValue)
                udoChild.U_Reading = (double)model.U_Reading.Value;
            if (model.U_DerivedReading.HasValue)
                udoChild.U_DerivedReading = (double)model.U_DerivedReading.Value;
            if (model.U_CalculatedTotalUsage.HasValue)
                udoChild.U_CalculatedTotalUsage = (double)model.U_CalculatedTotalUsage.Value;
            if (model.U_CalculatedUsageSinceInstall.HasValue)
                udoChild.U_CalculatedUsageSinceInstall = (double)model.U_CalculatedUsageSinceInstall.Value;
            if (model.U_TotalUsage.HasValue)
                udoChild.U_TotalUsage = (double)model.U_TotalUsage.Value;
            if (model.U_UsageSinceInstall.HasValue)
                udoChild.U_UsageSinceInstall = (double)model.U_UsageSinceInstall.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
