using System;

namespace CylaLia.PDC.Data.Model
{
    // The add-entry wizard's constructor (AddEntryModel.ExecOK, AddMultipleTasks): a new task on a
    // manufacturing order's resource line, not yet stored (its code stays empty until the first
    // start or movement stores it through AddEntryToDatabase).
    public partial class TimeRegistryEntry
    {
        public TimeRegistryEntry(int morDocEntry, int resourceLineNum, int emplID, EmployeePanelModel parent)
        {
            Parent = parent;
            MorDocEntry = morDocEntry;
            ResourceLineNum = resourceLineNum;
            EmployeeID = emplID;
            // The order's number and the resource line's operation and resource, as the stored
            // entries carry them (InitializeFields).
            dynamic line = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                "SELECT T0.\"DocNum\", T1.\"U_OprCode\", T2.\"U_OprSequence\", T1.\"U_RscCode\", T3.\"U_OprName\" " +
                "FROM \"@CT_PF_OMOR\" T0 INNER JOIN \"@CT_PF_MOR16\" T1 ON T1.\"DocEntry\" = T0.\"DocEntry\" " +
                "INNER JOIN \"@CT_PF_MOR12\" T2 ON T2.\"DocEntry\" = T1.\"DocEntry\" AND T2.\"U_RtgOprCode\" = T1.\"U_RtgOprCode\" " +
                "LEFT JOIN \"@CT_PF_OOPR\" T3 ON T3.\"U_OprCode\" = T1.\"U_OprCode\" " +
                $"WHERE T0.\"DocEntry\" = {morDocEntry} AND T1.\"U_LineNum\" = {resourceLineNum}").Result;
            MorDocNum = int.Parse(line.First.DocNum.Value.ToString());
            OperationCode = line.First.U_OprCode.Value;
            OperationSequence = int.Parse(line.First.U_OprSequence.Value.ToString());
            ResourceCode = line.First.U_RscCode.Value;
            OperationName = line.First.U_OprName.Value;
            LoadData();
            Initialize();
            QtyComplateModel = new QtyConfirmModel(this);
            CustomInfo = new CustomInformations.CustomInformations();
        }
    }
}
