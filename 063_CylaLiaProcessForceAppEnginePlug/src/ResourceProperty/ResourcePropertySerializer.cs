/*
 * Maps resource properties and their child Words rows between the IResourceProperty document
 * object and the ResourceProperty model. ToModel copies the header values and builds one model
 * word for each filled child row. Update merges model words into existing rows by U_LineNum and
 * deletes rows the model no longer lists. FillNew and FillNewExtended can first clear the existing
 * rows, then append one row per model word. Rows are reached through udo.Words, which acts as a
 * cursor moved with SetCurrentLine, so each write goes to whichever row is current at that moment.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceProperty
{
    public class ResourcePropertySerializer : ProcessForceUdoBeanSerializer<Models.Models.ResourceProperty.ResourceProperty, IResourceProperty>
    {
        public override Models.Models.ResourceProperty.ResourceProperty ToModel(IResourceProperty udo)
        {
            var model = new Models.Models.ResourceProperty.ResourceProperty
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_RscPrpCode = udo.U_RscPrpCode,
                U_RscPrpName = udo.U_RscPrpName,
                U_RscPrpRemarks = udo.U_RscPrpRemarks
            };
            UDFsToModel(udo, model);
            model.Words = new List<ResourcePropertyWords>();
            // Rows that are not filled are skipped, so an empty trailing row on the object never
            // appears as a model word.
            udo.Words.Where(udoWords=>((IAdvancedUDOChildBean)udoWords).IsRowFilled()).ToList().ForEach((udoWords=>{
                var childModel = new ResourcePropertyWords{
                    U_WordCode = udoWords.U_WordCode,
                    U_LineNum = udoWords.U_LineNum 
                };
                model.Words.Add(childModel);
                UDFsToModel(udoWords,childModel);
            })); 
            return model;
        }

        public override IResourceProperty Update(IResourceProperty udo, Models.Models.ResourceProperty.ResourceProperty model)
        {
            if (model.U_RscPrpCode != null) { udo.U_RscPrpCode = model.U_RscPrpCode; }
            if (model.U_RscPrpName != null) { udo.U_RscPrpName = model.U_RscPrpName; }
            if (model.U_RscPrpRemarks != null) { udo.U_RscPrpRemarks = model.U_RscPrpRemarks; }
            UDFsToUdo(udo, model);

            // A null Words list is treated as empty, so the deletion step below removes every
            // existing row.
            if (model.Words == null) model.Words = new List<ResourcePropertyWords>();
            var wordsMasterBean = ((IAdvancedUDOChildBean)udo.Words).IMasterBean.Childs;
            // A row is removed if no model word carries its line number or if it is empty.
            // Positions are deleted in descending order so that removing one row does not shift
            // the rows still waiting to be removed; for example, rows 1 and 3 are deleted as 3 and
            // then 1.
            foreach (var childBean in wordsMasterBean.Where((childBean) => !model.Words.Any(words => childBean.U_LineNum == words.U_LineNum) ||
                                                                           !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select((childBean)=>((IAdvancedUDOChildBean)childBean).CurrentPosition).OrderByDescending((i)=>i)) {
                udo.Words.DelRowAtPos(childBean);
            }
                model.Words.ForEach((words) => {
                IResourcePropertyWords udoChild = null;
                // A line number of 0 marks a word that has no existing row. The cursor moves to
                // the last row, which is reused if empty; otherwise a new row is added and made
                // current.
                if (words.U_LineNum==0) {
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.Words).IsRowFilled())
                    {
                        udo.Words.Add();
                        udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    }
                    udoChild = udo.Words;
                }else
                {
                    // Any other line number must match a row on the object, and a number with no
                    // match raises NotFoundException carrying that number.
                    udoChild = wordsMasterBean.FirstOrDefault((childBean) => childBean.U_LineNum == words.U_LineNum) as IResourcePropertyWords;
                    if (udoChild == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords.U_LineNum", string.Format("{0}", words.U_LineNum));
                }
                udoChild.U_WordCode = words.U_WordCode;
                UDFsToUdo(udoChild, words);
            });
            return udo;
        }

        public override IResourceProperty FillNew(IResourceProperty udo, Models.Models.ResourceProperty.ResourceProperty model)
        {
            if (model.U_RscPrpCode != null) { udo.U_RscPrpCode = model.U_RscPrpCode; }
            if (model.U_RscPrpName != null) { udo.U_RscPrpName = model.U_RscPrpName; }
            if (model.U_RscPrpRemarks != null) { udo.U_RscPrpRemarks = model.U_RscPrpRemarks; }
            UDFsToUdo(udo, model);

            if (model.Words == null) model.Words = new List<ResourcePropertyWords>();
            var wordsMasterBean = ((IAdvancedUDOChildBean)udo.Words).IMasterBean.Childs;
            // WithDefauls must have a value, because reading .Value on an empty nullable throws.
            // When it is false, every existing row is deleted, highest position first. When it is
            // true, the existing rows are kept and the model words are appended after them.
            if(!model.WithDefauls.Value) foreach (var i in wordsMasterBean.Select((i)=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending((i)=>i)) udo.Words.DelRowAtPos(i);

            model.Words.ForEach((words) => {
                // Checking whether the last row is empty lets the first word fill a blank row that
                // is already there, instead of leaving that row empty ahead of the new ones.
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Words).IsRowFilled()){ 
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }
                udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words, words);
            }); 
            return udo;
        }

        protected override IResourceProperty FillNewExtended(IResourceProperty udo, Models.Models.ResourceProperty.ResourceProperty model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_RscPrpCode != null) { udo.U_RscPrpCode = model.U_RscPrpCode; }
            if (model.U_RscPrpName != null) { udo.U_RscPrpName = model.U_RscPrpName; }
            if (model.U_RscPrpRemarks != null) { udo.U_RscPrpRemarks = model.U_RscPrpRemarks; }
            UDFsToUdo(udo, model);

            if (model.Words == null) model.Words = new List<ResourcePropertyWords>();
            var wordsMasterBean = ((IAdvancedUDOChildBean)udo.Words).IMasterBean.Childs;
            if(!model.WithDefauls.Value) foreach (var i in wordsMasterBean.Select((i)=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending((i)=>i)) udo.Words.DelRowAtPos(i);

            model.Words.ForEach((words) => {
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Words).IsRowFilled()){ 
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }
                // Unlike FillNew, this writes the model's line number onto each new row by name,
                // alongside the header fields set above.
                udo.Words["U_LineNum"]=words.U_LineNum;
                udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words,words);
            });
            return udo;
        }
    }
}
