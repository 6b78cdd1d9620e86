/*
 * Converts an employee time-recording child row of an operation time recording adjustment document
 * to and from its plugin model. ToModel reads the employee, team and line number, then adds
 * user-defined fields. Update, FillNew and FillNewExtended write the model back onto the row. Each
 * first sets U_BaseLine from the parent's line. Only model values that are set are copied, so
 * absent values leave the row as it is.
 */
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecordingAdjustment
{
  public class OperationTimeRecordingAdjustmentEmployeesTimeRecordingsSerializer :
  ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentEmployeesTimeRecordings, IOperationTimeRecordingAdjustmentEmployeesTimeRecordings>
      {
        public override OperationTimeRecordingAdjustmentEmployeesTimeRecordings ToModel(IOperationTimeRecordingAdjustmentEmployeesTimeRecordings udoChild)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var result = new OperationTimeRecordingAdjustmentEmployeesTimeRecordings
            {
                
                U_EmplID = udoChild.U_EmplID,
                U_TeamCode = udoChild.U_TeamCode,
                 U_LineNum = (udoChild as CylaLia.ProcessForce.API.Core.IUDOChildBean).U_LineNum,
            };  
						// Runs after the initializer so that user-defined fields are added to the
						// model already built from the standard fields.
						UDFsToModel(udoChild, result);
                           
            return result;
        }

        public override IOperationTimeRecordingAdjustmentEmployeesTimeRecordings Update(IOperationTimeRecordingAdjustmentEmployeesTimeRecordings udoChild, OperationTimeRecordingAdjustmentEmployeesTimeRecordings model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IOperationTimeRecordingAdjustment;
            // U_BaseLine is copied from the parent's Lines.U_LineNum as it reads when the call is
            // made, so the parent must already be on the intended line.
            udoChild.U_BaseLine = udoParent.Lines.U_LineNum;
                                    // A null employee leaves the stored one alone. For example, a
                                    // model with U_EmplID null and U_TeamCode "A" changes only the
                                    // team.
                                    if (model.U_EmplID.HasValue)
            {
                udoChild.U_EmplID = model.U_EmplID.Value;
            }
                              if (model.U_TeamCode != null)
            {
                udoChild.U_TeamCode = model.U_TeamCode;
            }
                                    UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IOperationTimeRecordingAdjustmentEmployeesTimeRecordings FillNew(IOperationTimeRecordingAdjustmentEmployeesTimeRecordings udoChild, OperationTimeRecordingAdjustmentEmployeesTimeRecordings model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IOperationTimeRecordingAdjustment;
            // Same linking as in Update: the new row takes the base line from the parent's current
            // Lines.U_LineNum.
            udoChild.U_BaseLine = udoParent.Lines.U_LineNum;
            if (model.U_EmplID.HasValue)
            {
                udoChild.U_EmplID = model.U_EmplID.Value;
            }
                              if (model.U_TeamCode != null)
            {
                udoChild.U_TeamCode = model.U_TeamCode;
            }
                                    UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        
        /// <summary>
        /// Fills a new row like FillNew but also takes the row's line number from the model.
        /// </summary>
        protected override IOperationTimeRecordingAdjustmentEmployeesTimeRecordings FillNewExtended(IOperationTimeRecordingAdjustmentEmployeesTimeRecordings udoChild, OperationTimeRecordingAdjustmentEmployeesTimeRecordings model)
        {

            // The next line writes the model's U_LineNum through the field-name indexer, so the
            // new row keeps the caller's numbering instead of whatever the row held.
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IOperationTimeRecordingAdjustment;
            (udoChild as CylaLia.ProcessForce.API.Core.IUDOChildBean)["U_LineNum"] = model.U_LineNum;
            udoChild.U_BaseLine = udoParent.Lines.U_LineNum;
                                    if (model.U_EmplID.HasValue)
            {
                udoChild.U_EmplID = model.U_EmplID.Value;
            }
                              if (model.U_TeamCode != null)
            {
                udoChild.U_TeamCode = model.U_TeamCode;
            }
                        UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
      }
}
