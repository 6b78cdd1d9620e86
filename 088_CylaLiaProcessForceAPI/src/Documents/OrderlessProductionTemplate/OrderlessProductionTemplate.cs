/*
 * Defines a master-data record for an orderless production template that has one child collection,
 * "Lines". The constructor registers the table and object codes, maps the child table to "Lines",
 * declares a revision-name user data source and creates the line collection. When the record is
 * shown on a form, each line gets its item name, unit of measure, parent item and revision name,
 * and two columns become editable or locked row by row according to the line's item type. Before
 * an add or an update, the record is rejected if its filled lines use BOMs from more than one
 * branch and branches are enabled. Header fields are read and written through FieldDictionary by
 * field name.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using ItemUtils = CylaLia.Core.DI.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate
{
    internal class OrderlessProductionTemplate : UDOBean, IOrderlessProductionTemplate
    {
        public OrderlessProductionTemplate()
            : base()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // The child table maps to the key "Lines", the same key used by Childs and
            // MatrixInformation below.
            ChildDictionary.Add("CT_PF_PRT1", "Lines");
            UDOCode = "CT_PF_OlProdTepl";
            TableName = "CT_PF_OPRT";
            List_DynamicFields = new Dictionary<string, string>();
            Core.Structures.UDSDeclaration uDSDeclaration;
            // Revision names are not read from a stored header field: FillAllUserDataSource
            // resolves them for each line.
            uDSDeclaration = new Core.Structures.UDSDeclaration("RevisionName", "revName", typeof(System.String)); //Revision
            UDSDeclaration.Add(uDSDeclaration);
            MatrixInformation = new Dictionary<string, List<string>>();
            MatrixInformation.Add("CT_PF_OBOMCode", new List<string>() { "Lines" });
            var listChild1 = new OrderlessProductionTemplateLines(true, this);
            NewMechanism = true;
            // The Lines property reads Childs["Lines"], so it throws KeyNotFoundException if this
            // entry is missing.
            Childs.Add("Lines", listChild1);
        }
        public IOrderlessProductionTemplateLines Lines
        {
            // The "as" cast gives null, not an exception, when the current child doesn't implement
            // IOrderlessProductionTemplateLines.
            get { return (Childs["Lines"].CurrentChild as IOrderlessProductionTemplateLines); }
            set { Childs["Lines"].CurrentChild = value as ChildBeans; }
        }
        public override void AfterLoadToForm(Form frm)
        {            
            EnableDisableColumns(frm);            
        }
        public override void FillAllUserDataSource(Form frm)
        {
            // Each line's U_ItemCode drives the name and unit-of-measure lookups and is copied
            // into ParentItem. The revision name comes from U_ItemCode together with U_RevCode.
            foreach (var line in Lines)
            {
                (line as OrderlessProductionTemplateLines).ItemName = ItemUtils.GetItemName(Token, line.U_ItemCode);
                (line as OrderlessProductionTemplateLines).ItemUOM = ItemUtils.GetItemUnitOfMesure(Token, line.U_ItemCode);
                (line as OrderlessProductionTemplateLines).ParentItem = line.U_ItemCode;
                (line as OrderlessProductionTemplateLines).RevisionName = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(line.U_ItemCode, line.U_RevCode, Token);
            }
        }

        private void EnableDisableColumns(Form frm)
        {
            List<Int32> columnsToEnable = new List<int>();
            Matrix grdLines = frm.Items.Item("Lines").Specific as Matrix;

            // Column indexes are collected in the matrix's own order, and the loop below reads [0]
            // and [1]. If either column is missing, indexing throws ArgumentOutOfRangeException.
            string[] column_uid = { "rtcol", "rcode" };
            var columns = grdLines.Columns;
            int count = columns.Count;
            for (int j = 0; j < count; j++)
            {
                if (column_uid.Contains(columns.Item(j).UniqueID))
                {
                    columnsToEnable.Add(j);
                }
            }

            for (int i = 0; i < Lines.Count; i++)
            {
                // Moving the cursor is what makes Lines.U_ItemType return row i's value.
                Lines.SetCurrentLine(i);

                // For example, a row of type "H" or a blank new row stays editable, and a row with
                // any other type is locked.
                bool setEnable = Lines.U_ItemType == "H" || string.IsNullOrEmpty(Lines.U_ItemType);

                grdLines.CommonSetting.SetCellEditable(i + 1, columnsToEnable[0], setEnable);
                grdLines.CommonSetting.SetCellEditable(i + 1, columnsToEnable[1], setEnable);
            }
        }
        private void ValidateBranches()
        {
            // With branches disabled, no query runs and every template passes.
            if (!ItemUtils.BrancheEnabled(Token))
                return;

            // Only filled rows supply BOM codes, with duplicates removed. For example, two lines
            // sharing BOM A and one line with BOM B send {A, B}; a result of two records then
            // throws. The using block disposes the recordset on both paths.
            using(CTRecordset recordset = Queries.Query.SystemQueries.GetBranchesForBOMS(Token, Lines.Where(p=> (p as ChildBeans).IsRowFilled()).Select(p=> p.U_BomCode).Distinct().ToList()))
            {
                if (recordset.RecordCount > 1)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PRDRL_TEMPLATE_MULTIPLE_BRANCH"), UDOCode);
            }
        }
        [Log("detailed")]
		protected override bool BeforeAdd()
        {
            // Validation runs first, so a multi-branch template throws UDOException before
            // base.BeforeAdd is reached.
            ValidateBranches();
            return base.BeforeAdd();
        }

        [Log("detailed")]
		protected override bool BeforeUpdate()
        {
            // The same branch check guards updates, so an edit cannot bring in a BOM from a second
            // branch.
            ValidateBranches();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Each header property reads and writes the FieldDictionary entry of the same name. A name
        /// that is not a key makes the indexer throw.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        public string Canceled
        {
            get { return FieldDictionary["Canceled"].Value; }
            set { FieldDictionary["Canceled"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int UserSign
        {
            get { return FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }

        public string Transfered
        {
            get { return FieldDictionary["Transfered"].Value; }
            set { FieldDictionary["Transfered"].Value = value; }
        }

        public DateTime CreateDate
        {
            get { return FieldDictionary["CreateDate"].Value; }
            set { FieldDictionary["CreateDate"].Value = value; }
        }

        /// <summary>
        /// Only CreateTime and UpdateTime carry [TimeType]. Their date halves, CreateDate and
        /// UpdateDate, are plain DateTime fields.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get { return FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }

        public string DataSource
        {
            get { return FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }
        }

        /// <summary>
        /// The user fields U_Remarks and U_Date follow the same FieldDictionary pattern as the
        /// system fields above.
        /// </summary>
        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        public DateTime U_Date
        {
            get { return FieldDictionary["U_Date"].Value; }
            set { FieldDictionary["U_Date"].Value = value; }
        }
    }
}
