namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaterialList
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;

    /// <summary>
    /// This class performs serializing operations between API object MaterialList use CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList namespace and Model MaterialList from Models.Models.MaterialList namespace
    /// </summary>
    public class MaterialListSerializer : ProcessForceUdoBeanSerializer<Models.MaterialList.MaterialList, IMaterialList>
    {
        /// <summary>
        /// This funtion converts a API MaterialList IMaterialList object from `CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList`namespace Model MaterialList `<see cref="Models.Models.MaterialList.MaterialList"/>` from `CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList` namespace.
        /// </summary>
        /// <param name="udo">Interface IMaterialList from `CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList`</param>
        /// <returns>Model MaterialList `<see cref="Models.Models.MaterialList.MaterialList"/>` from `CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList`</returns>
        public override Models.MaterialList.MaterialList ToModel(IMaterialList udo)
        {
            // Reads the header and then every filled line; header user-defined fields are copied
            // before the lines are built.
            Models.MaterialList.MaterialList model = new Models.MaterialList.MaterialList();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Description = udo.U_Description;
            model.U_Class = udo.U_Class;

            UDFsToModel(udo, model);


            model.Items = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.Item>();
            // Rows that are not filled, such as a trailing blank row, are skipped so the model
            // holds only real lines.
            udo.Items.Where(udoItems => (udoItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoItems =>
            {
                CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.Item children = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.Item();
                // The child is added to the list before its fields are set; the list holds the
                // same object, so later assignments still show up.
                model.Items.Add(children);
                children.U_ItemCode = udoItems.U_ItemCode;
                children.U_RevisionCode = udoItems.U_RevisionCode;
                children.U_Description = udoItems.U_Description;
                children.U_Quantity = udoItems.U_Quantity;
                children.U_UoM = udoItems.U_UoM;
                children.U_WhsCode = udoItems.U_WhsCode;
                children.U_IssueType = udoItems.U_IssueType;
                children.U_LineNum = udoItems.U_LineNum;

                UDFsToModel(udoItems, children);
            });
            return model;
        }

        // most of processes here are about supporting To Add/Update/ToDelete operations
        // it will be a bit trickier if standard udo don't have any line id. - we need to match model with ChildBean (or do something with RowIds...)
        public override IMaterialList Update(IMaterialList udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.MaterialList model)
        {
            // Header fields follow the null-skipping rule; the lines are then synchronised to
            // match the model exactly.
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_Class != null)
                udo.U_Class = model.U_Class;



            UDFsToUdo(udo, model, true);

            // A missing line list is treated as empty, which means every existing line is removed
            // below.
            if (model.Items == null)
                model.Items = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.Item>();
            // Get ChildBeans to check what we have in udo

            var itemsMasterBean = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
            // first we need to read childbeans and builf list of childbean that are not in model. 
            // then we do delete for childbean.
            // after that we can read model items and add/update them in udo
            // why do we delete childbean that are not in model?
            // think about AppEngineeDesktop = client. Server has a lock on document. But some Badman just call Update to the same document with the same ChildBeans. Clients Childbean are tottaly missing. 
            // It would not generate any error on Server cause Update istelf don't change anything on itBean (from server point)
            var itemsToRemove = itemsMasterBean.Where(childBean =>
            !model.Items.Any(items => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IItem).U_LineNum == items.U_LineNum) ||
                    !(childBean as IAdvancedUDOChildBean).IsRowFilled()
                ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);// we want to delete from the highest postion to lowest. 
                                                                                                       // After delete position will change -> so we recalucalte postion and then we take the highest position for deleting
            foreach (var itemToBeRemoved in itemsToRemove)
                udo.Items.DelRowAtPos(itemToBeRemoved);

            // Line number 0 marks a new line; any other number must match an existing line or a
            // NotFoundException is thrown.
            model.Items.ForEach(items =>
            {
                CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IItem children = null;
                if (items.U_LineNum == 0)
                {
                    // Moves to the last row and reuses it if it is still blank, otherwise appends
                    // one, so a single blank row is never left behind before the new line.
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Items.Add();
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }
                    // The Items object itself acts as the cursor on the current row, so writing to
                    // children writes to the row just selected.
                    children = udo.Items;
                }
                else
                {
                    // Lines are matched by line number in the child list read before deletions;
                    // those entries are still the surviving lines because only unmatched or blank
                    // ones were removed.
                    children = itemsMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IItem).U_LineNum == items.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IItem;
                    if (children == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IItem.U_LineNum", $"{items.U_LineNum}");
                }

                if (items.U_ItemCode != null)
                    children.U_ItemCode = items.U_ItemCode;
                if (items.U_RevisionCode != null)
                    children.U_RevisionCode = items.U_RevisionCode;
                if (items.U_Description != null)
                    children.U_Description = items.U_Description;
                if (items.U_Quantity.HasValue)
                    children.U_Quantity = Convert.ToDouble(items.U_Quantity);
                if (items.U_UoM != null)
                    children.U_UoM = items.U_UoM;
                if (items.U_WhsCode != null)
                    children.U_WhsCode = items.U_WhsCode;
                if (items.U_IssueType != null)
                    children.U_IssueType = items.U_IssueType;

                UDFsToUdo(children, items, true);
            });
            return udo;
        }

        /// <summary>
        /// Creates a record from the model; the line list in the model replaces the default lines
        /// unless defaults are requested.
        /// </summary>
        public override IMaterialList FillNew(IMaterialList udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.MaterialList model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_Class != null)
                udo.U_Class = model.U_Class;



            UDFsToUdo(udo, model, true);

            if (model.Items == null)
                model.Items = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.Item>();

            // Get ChildBeans to check what we have in udo
            var itemsMasterBean = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls is read with .Value, so it must be set or an InvalidOperationException
            // is thrown. When false, all starting rows are removed from the highest position down
            // so earlier positions stay valid during deletion.
            if (!model.WithDefauls.Value) // after we call FillNew the childBeans will be not empty. 
                foreach (var itemToBeRemoved in itemsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Items.DelRowAtPos(itemToBeRemoved);
            // Each model line goes into the last row if that row is blank, otherwise into a newly
            // added row, so lines keep the model's order.
            model.Items.ForEach(items =>
            {
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }


                // Line numbers are not written here; the new rows get whatever numbers the record
                // assigns.
                if (items.U_ItemCode != null)
                    udo.Items.U_ItemCode = items.U_ItemCode;
                if (items.U_RevisionCode != null)
                    udo.Items.U_RevisionCode = items.U_RevisionCode;
                if (items.U_Description != null)
                    udo.Items.U_Description = items.U_Description;
                if (items.U_Quantity.HasValue)
                    udo.Items.U_Quantity = Convert.ToDouble(items.U_Quantity);
                if (items.U_UoM != null)
                    udo.Items.U_UoM = items.U_UoM;
                if (items.U_WhsCode != null)
                    udo.Items.U_WhsCode = items.U_WhsCode;
                if (items.U_IssueType != null)
                    udo.Items.U_IssueType = items.U_IssueType;

                UDFsToUdo(udo.Items, items, true);
            });
            return udo;
        }

        /// <summary>
        /// Same as FillNew but also carries the model's line numbers onto the new rows.
        /// </summary>
        protected override IMaterialList FillNewExtended(IMaterialList udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.MaterialList model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_Class != null)
                udo.U_Class = model.U_Class;

            UDFsToUdo(udo, model, true);

            if (model.Items == null)
                model.Items = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.Item>();
            // Get ChildBeans to check what we have in udo
            var itemsMasterBean = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same WithDefauls rule as FillNew: it must have a value, and false clears all
            // starting rows from the highest position down.
            if (!model.WithDefauls.Value) // after we call FillNew the childBeans will be not empty. 
                foreach (var itemToBeRemoved in itemsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Items.DelRowAtPos(itemToBeRemoved);
            model.Items.ForEach(items =>
            {
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }
                // Written through the indexer for every line, including zero, so line numbers come
                // from the model rather than being generated.
                udo.Items["U_LineNum"] = items.U_LineNum;

                if (items.U_ItemCode != null)
                    udo.Items.U_ItemCode = items.U_ItemCode;
                if (items.U_RevisionCode != null)
                    udo.Items.U_RevisionCode = items.U_RevisionCode;
                if (items.U_Description != null)
                    udo.Items.U_Description = items.U_Description;
                if (items.U_Quantity.HasValue)
                    udo.Items.U_Quantity = Convert.ToDouble(items.U_Quantity);
                if (items.U_UoM != null)
                    udo.Items.U_UoM = items.U_UoM;
                if (items.U_WhsCode != null)
                    udo.Items.U_WhsCode = items.U_WhsCode;
                if (items.U_IssueType != null)
                    udo.Items.U_IssueType = items.U_IssueType;

                UDFsToUdo(udo.Items, items, true);
            });
            return udo;
        }
    }
}
