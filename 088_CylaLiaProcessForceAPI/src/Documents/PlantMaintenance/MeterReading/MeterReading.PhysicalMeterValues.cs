using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.PlantMaintenance;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System;
using SAPbouiCOM;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    internal partial class MeterReading : UDOBean, IMeterReading
    {
        #region Application Logic

        /// <summary>
        /// Calculates DerivedReading, and updates MI characteristics if required (physical meter code was provided)
        /// </summary>
        private void CalculateDerivedMeterValue()
        {
            double currentReadingValue;
            double maxMeterValue;
            int numberTurnsOver;
            bool readingOverflow;
            bool inDifferenceReading;

            #region Initial values retrievement
            //Initiate variables that does not depend on physical meter code provision
            currentReadingValue = 0;
            maxMeterValue = 0;
            numberTurnsOver = 0;
            readingOverflow = false;

            // Difference entries add the input to the running usage; all other entry types treat
            // the input as an absolute meter position.
            inDifferenceReading = (this.U_EntryType == EntryType.Difference);

            //If a physical meter code was provided
            if (this.IsPhysicalMeter)
            {
                //Load physicalMeterCharacteristics variable

                this.physicalMeterCharacteristics = this.GetPhysicalMeterCharacteristics();

                //Copy information from physical meter code to initial variables

                currentReadingValue = this.physicalMeterCharacteristics.CurrentUsage;
                maxMeterValue = this.physicalMeterCharacteristics.MaxMeterValue;

                // These are copied before the calculation changes physicalMeterCharacteristics, so
                // the entry records the meter state that preceded this reading.
                this.U_MaxValue = this.physicalMeterCharacteristics.MaxMeterValue;

                this.U_LastReadingDocument = this.physicalMeterCharacteristics.ReadingDocNo;
                this.U_LastReading = this.physicalMeterCharacteristics.InputCurrentValue;

                //Calculate if we are in overflow state, eg. previous input reading was after(numerically) next value,
                //so number turns over will already have been counted
                readingOverflow = this.U_NumberTurnsOver > this.physicalMeterCharacteristics.NumberTurnsOver;
                // Counting starts from the larger of the entry's and the meter's turn count. On a re-save
                // the entry may already hold the incremented count, and the difference from the
                // meter's count is what adds whole rollovers to the derived value.
                numberTurnsOver = Math.Max(this.U_NumberTurnsOver, this.physicalMeterCharacteristics.NumberTurnsOver);
            }
            #endregion

            #region Calculation
            if (inDifferenceReading)
            {
                //In difference reading there are no overflows ect. so just input value as derived reading
                this.U_DerivedReading = this.U_Reading;

                if (this.IsPhysicalMeter)
                {
                    //Update paramters
                    currentReadingValue = currentReadingValue + this.U_DerivedReading;
                    // Only one max is subtracted, so a single difference larger than twice the max
                    // leaves the current usage above the max.
                    if (currentReadingValue > maxMeterValue)
                        currentReadingValue = currentReadingValue - maxMeterValue;

                    this.physicalMeterCharacteristics.CurrentUsage = currentReadingValue;
                    this.physicalMeterCharacteristics.ReadingValue = this.U_Reading;
                    this.physicalMeterCharacteristics.TotalUsage += this.U_DerivedReading;
                    // A max of 0 means the meter never rolls over, so the total is used as is;
                    // this also avoids a modulo by zero. Example: total 2350 with max 1000 gives
                    // 350.
                    this.physicalMeterCharacteristics.InputCurrentValue =
                        this.physicalMeterCharacteristics.MaxMeterValue == 0
                            ? this.physicalMeterCharacteristics.TotalUsage
                            : this.physicalMeterCharacteristics.TotalUsage % this.physicalMeterCharacteristics.MaxMeterValue;
                    // Turns are derived from the total, not incremented. A total of 2350 with max
                    // 1000 gives 2 turns.
                    this.physicalMeterCharacteristics.NumberTurnsOver =
                        this.physicalMeterCharacteristics.MaxMeterValue == 0
                            ? 0
                            : (int)Math.Floor((this.physicalMeterCharacteristics.TotalUsage / this.physicalMeterCharacteristics.MaxMeterValue));

                    //Update entry calculated parameters
                    this.U_CalculatedCurrentReading = this.physicalMeterCharacteristics.InputCurrentValue;
                    this.U_NumberTurnsOver = this.physicalMeterCharacteristics.NumberTurnsOver;
                }
                else
                {
                    //If it is with no physical code - just update paramters on entry that has UsageSinceInstall parameter
                    this.U_CalculatedCurrentReading = this.U_Reading + this.U_UsageSinceInstall;
                    // Without a physical meter there is no max value, so no rollover is tracked.
                    this.U_NumberTurnsOver = 0;
                }
            }
            else
            {
                //If it is not in difference mode, but physical code was not provided, we cannot calculate derived reading,
                //since we dont have values about overflow, or base value from which it should be calculated.
                if (this.IsPhysicalMeter)
                {
                    //If this is with physical, but we are in overflow state - there is no need to increment number turns over,
                    //since it was alredy incremented during previous calculation
                    if (this.U_Reading < currentReadingValue && !readingOverflow)
                        numberTurnsOver++;

                    //Derived reading is calculated from input reading
                    this.U_DerivedReading = (numberTurnsOver - this.physicalMeterCharacteristics.NumberTurnsOver) * maxMeterValue //Previous value that was passedstep by step to get to target value
                        - currentReadingValue     //Subtract actual value from physical meter, so we know how much we depass target value with previous values)
                        + this.U_Reading;         //Add new reading

                    //Update paramters
                    this.physicalMeterCharacteristics.CurrentUsage = this.U_Reading;
                    this.physicalMeterCharacteristics.ReadingValue = this.U_Reading;
                    // The total is rebuilt from the reading plus whole turns rather than
                    // accumulated. With the example above it is 100 + 3 * 1000 = 3100, so the
                    // input value is 100 and the turns are 3.
                    this.physicalMeterCharacteristics.TotalUsage = this.physicalMeterCharacteristics.ReadingValue + numberTurnsOver * this.physicalMeterCharacteristics.MaxMeterValue;
                    this.physicalMeterCharacteristics.InputCurrentValue =
                        this.physicalMeterCharacteristics.MaxMeterValue == 0
                            ? this.physicalMeterCharacteristics.TotalUsage
                            : this.physicalMeterCharacteristics.TotalUsage % this.physicalMeterCharacteristics.MaxMeterValue;
                    this.physicalMeterCharacteristics.NumberTurnsOver =
                        this.physicalMeterCharacteristics.MaxMeterValue == 0
                            ? 0
                            : (int)Math.Floor((this.physicalMeterCharacteristics.TotalUsage / this.physicalMeterCharacteristics.MaxMeterValue));

                    //Update entry calculated parameters
                    this.U_CalculatedCurrentReading = this.physicalMeterCharacteristics.InputCurrentValue;
                    this.U_NumberTurnsOver = this.physicalMeterCharacteristics.NumberTurnsOver;
                }
                else
                {
                    // An absolute reading needs a meter's base value and turn count, so without a
                    // physical meter the calculation stops here.
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MeterReading_ReadingIsNotAvailableForEmTypeWithoutPhysicalCode"), UDOCode);
                }

                #endregion
            }
        }

        /// <summary>
        /// Checks each Inheritence to make sure they have valid settings (eg. calculated total usage is greater than 0, etc.)
        /// </summary>
        private void CheckInheritences(bool forceBreak = false)
        {
            //Inheritence length
            int inheritencesCount = this.Inheritences.Count;

            for (int i = 0; i < inheritencesCount; i++)
            {
                //Set current inheritence line
                Inheritences.SetCurrentLine(i);

                //Skip empty lines
                if (!string.IsNullOrWhiteSpace(Inheritences.U_MICode))
                {
                    if (Inheritences.U_CalculatedTotalUsage < 0)
                    {
                        //If caluclated total usage is less than 0, error
                        //"Calculated total usage is less than 0 ({Inheritences.U_CalculatedTotalUsage}). No inheritences will be posted. Change value in {Inheritences.U_Level} for MI: {Inheritences.U_MICode}"
                        string ex = Translation.GetTranslatedMessage("CT_PF_MeterReading_CalculatedTotalUsageIsLessThanZero", Inheritences.U_CalculatedTotalUsage, Inheritences.U_Level, Inheritences.U_MICode);

                        // With forceBreak the first negative value aborts the operation. Otherwise
                        // checking continues, and the message is only shown in the UI; a DI-only
                        // connection gets no report.
                        if (forceBreak)
                            throw new UDOException(ex, UDOCode);
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                            ConnectionHolder.Application.StatusBar.SetText(ex, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    }

                    // Checked independently of total usage, so one line can report both problems
                    // when not breaking.
                    if (Inheritences.U_CalculatedUsageSinceInstall < 0)
                    {
                        //If calculated usage since install is less than 0, error
                        //"Calculated usage since install is less than 0 ({Inheritences.U_CalculatedUsageSinceInstall}). No inheritences will be posted. Change value in {Inheritences.U_Level} for MI: {Inheritences.U_MICode}"
                        string ex = Translation.GetTranslatedMessage("CT_PF_MeterReading_CalculatedUsageSinceInstallIsLessThanZero", Inheritences.U_CalculatedUsageSinceInstall, Inheritences.U_Level, Inheritences.U_MICode);
                        if (forceBreak)
                            throw new UDOException(ex, UDOCode);
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                            ConnectionHolder.Application.StatusBar.SetText(ex, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    }
                }
            }
        }

        /// <summary>
        /// Checks if any calculated value by document is less than 0
        /// </summary>
        private void CheckCalculatedValue(bool forceBreak = false)
        {
            if (this.U_CalculatedCurrentReading < 0)
            {
                //"Calculated current reading is less than 0 ({this.U_CalculatedCurrentReading}). Change meter reading"
                string ex = Translation.GetTranslatedMessage("CT_PF_MeterReading_CurrentCalculatedValueIsLessThanZero", U_CalculatedCurrentReading);

                // Without forceBreak a negative value is only reported and saving proceeds.
                if (forceBreak)
                    throw new UDOException(ex, UDOCode);
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    ConnectionHolder.Application.StatusBar.SetText(ex, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Loads physical MI information from @CT_PF_OMIT and returns it
        /// </summary>
        private PhysicalMeterCharacteristics GetPhysicalMeterCharacteristics()
        {
            // With no code or no matching row the defaults are returned, so the max is 0 and the
            // zero-max branches in the calculation apply.
            PhysicalMeterCharacteristics readInformation = new PhysicalMeterCharacteristics();

            //If there is no information, return defoult values (strings will be set to nulls
            if (string.IsNullOrEmpty(this.U_PhysicalMICode))
                return readInformation;

            //Get information from source table
            QueryManager qmal = new QueryManager
            {
                SimpleTableName = "@CT_PF_OMIT"
            };

            qmal.SetSimpleResultFields
                (
                "U_MaxValue",
                "U_ReadingValue",
                "U_ReadingDocNo",
                "U_TotalUsage",
                "U_CurrentUsage",
                "U_NumberTurnsOver",
                "U_InputValue"
                );

            qmal.SetSimpleWhereFields("Code");

            // The recordset is disposed even on the early return inside the block.
            using (CTRecordset reading = qmal.ExecuteSimpleParameters(this.Token, this.U_PhysicalMICode)) //Execute
            {
                // When no row matches, the default characteristics are kept rather than raising an
                // error.
                if (reading.RecordCount > 0)
                {
                    readInformation.MaxMeterValue = Convert.ToDouble(reading.Fields.Item("U_MaxValue").Value);
                    readInformation.ReadingValue = Convert.ToDouble(reading.Fields.Item("U_ReadingValue").Value);
                    readInformation.TotalUsage = Convert.ToDouble(reading.Fields.Item("U_TotalUsage").Value);
                    readInformation.CurrentUsage = Convert.ToDouble(reading.Fields.Item("U_CurrentUsage").Value);
                    readInformation.ReadingDocNo = reading.Fields.Item("U_ReadingDocNo").Value;
                    readInformation.NumberTurnsOver = reading.Fields.Item("U_NumberTurnsOver").Value;
                    readInformation.InputCurrentValue = reading.Fields.Item("U_InputValue").Value;
                }
                return readInformation;
            }
        }

        /// <summary>
        /// Updates physical MI information in @CT_PF_OMIT basing on this.physicalMeterCharacteristics variable.
        /// </summary>
        private void UpdatePhysicalMeterProperties()
        {
            QueryManager qm = new QueryManager();

            qm.CommandText = QueryResourceManager.GetResurce("PlantMaintenanceUpdatePhysicalMeterProperties");
            qm.AddParameter("Code", this.U_PhysicalMICode); //What to update

            //New calculated fields
            qm.AddParameter("ReadingValue", this.physicalMeterCharacteristics.ReadingValue);
            qm.AddParameter("TotalUsage", this.physicalMeterCharacteristics.TotalUsage);
            qm.AddParameter("CurrentUsage", this.physicalMeterCharacteristics.CurrentUsage);
            qm.AddParameter("NumberTurnsOver", this.physicalMeterCharacteristics.NumberTurnsOver);
            qm.AddParameter("InputCurrentValue", this.physicalMeterCharacteristics.InputCurrentValue);
            // The meter is stamped with this document, so the next reading picks it up as its last
            // reading document.
            qm.AddParameter("ReadingDocNo", this.DocEntry);

            // The returned recordset is disposed straight away because the update yields no data.
            using (qm.Execute(this.Token)) { }
        }
        #endregion

        #region Overrided Methods
        public override bool CanDelete()
        {
            // A null from the delete manager means it has no opinion, so the base rule decides.
            return PlantMaintenanceDeleteManager.CanDelete(this.Token, this.DocEntry.ToString(), ObjectTypes.MeterReading) ?? base.CanDelete();
        }
        public override int Delete()
        {
            // Deletion is refused while the reading is still referenced, before any base delete
            // runs.
            if (!this.CanDelete())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MeterReading_CannotDeleteThisEntry", this.DocEntry), UDOCode);

            return base.Delete();
        }
        #endregion
    }
}
