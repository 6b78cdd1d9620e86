/*
 * Builds the extra user-defined fields to attach to table CT_PF_MTR5. getCustomFields is the
 * public entry point and only collects what getPMAttachmentUDF returns, so another group of fields
 * would be appended there with a further AddRange. Each field is a TableCustomField whose table,
 * name, description and type are set through setters before it is added to the list.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.UDO.Model;

namespace CylaLia.AppEngine.MI360.DBInstall
{
    public class CustomUDOFields
    {
        public static List<ICustomField> getCustomFields()
        {
            // A new list is built on every call, so a caller can change the result without
            // affecting later calls.
            List<ICustomField> appEngineUdf = new List<ICustomField>();
            appEngineUdf.AddRange(getPMAttachmentUDF());
            return appEngineUdf;
        }

        internal static List<ICustomField> getPMAttachmentUDF()
        {
            // All five fields below go on this one table, and all five are typed db_Memo.
            string tableName = "CT_PF_MTR5";
            // Fields are added in declaration order: CheckpointLineNum, TaskLineNum,
            // CheckpointCode, TaskCode, Remarks.
            List<ICustomField> _tableCustomFieldList = new List<ICustomField>();
            TableCustomField taskCheckpoint_CheckpointLine_UDF = new TableCustomField();
            taskCheckpoint_CheckpointLine_UDF.SetTableName(tableName);
            taskCheckpoint_CheckpointLine_UDF.SetName("CheckpointLineNum");
            taskCheckpoint_CheckpointLine_UDF.SetDescription("Checkpoint line number");
            taskCheckpoint_CheckpointLine_UDF.SetType(BoFieldTypes.db_Memo);
            _tableCustomFieldList.Add(taskCheckpoint_CheckpointLine_UDF);


            TableCustomField taskCheckpoint_TaskLine_UDF = new TableCustomField();
            taskCheckpoint_TaskLine_UDF.SetTableName(tableName);
            taskCheckpoint_TaskLine_UDF.SetName("TaskLineNum");
            taskCheckpoint_TaskLine_UDF.SetDescription("Task line number");
            taskCheckpoint_TaskLine_UDF.SetType(BoFieldTypes.db_Memo);
            _tableCustomFieldList.Add(taskCheckpoint_TaskLine_UDF);


            TableCustomField taskCheckpoint_Checkpoint_UDF = new TableCustomField();
            taskCheckpoint_Checkpoint_UDF.SetTableName(tableName);
            taskCheckpoint_Checkpoint_UDF.SetName("CheckpointCode");
            taskCheckpoint_Checkpoint_UDF.SetDescription("Checkpoint name");
            taskCheckpoint_Checkpoint_UDF.SetType(BoFieldTypes.db_Memo);
            _tableCustomFieldList.Add(taskCheckpoint_Checkpoint_UDF);

            TableCustomField taskCheckpoint_Task_UDF = new TableCustomField();
            taskCheckpoint_Task_UDF.SetTableName(tableName);
            taskCheckpoint_Task_UDF.SetName("TaskCode");
            taskCheckpoint_Task_UDF.SetDescription("Task name");
            taskCheckpoint_Task_UDF.SetType(BoFieldTypes.db_Memo);
            _tableCustomFieldList.Add(taskCheckpoint_Task_UDF);

            TableCustomField taskCheckpointLine_Remarks_UDF = new TableCustomField();
            taskCheckpointLine_Remarks_UDF.SetTableName(tableName);
            taskCheckpointLine_Remarks_UDF.SetName("Remarks");
            taskCheckpointLine_Remarks_UDF.SetDescription("Remarks");
            taskCheckpointLine_Remarks_UDF.SetType(BoFieldTypes.db_Memo);
            _tableCustomFieldList.Add(taskCheckpointLine_Remarks_UDF);
            
            // The list always has exactly these five entries, since nothing here branches or
            // filters.
            return _tableCustomFieldList;
        }
    }
}
