/*
 * Maps serialization templates both ways between the ISerializationTemplate bean, with its
 * Attributes and Pools child collections, and the SerializationTemplate model. ToModel copies the
 * header and then only the filled child rows into new lists. Update reconciles an existing bean
 * with the model in three steps: it deletes rows whose U_LineNum is missing from the model, edits
 * rows matched by U_LineNum, and appends a row for each entry with U_LineNum 0, writing 0 or false
 * for empty nullables. FillNew writes into a new bean and leaves bean fields alone when a nullable
 * is empty. Throughout, the child collection acts as a cursor: assigning to udo.Attributes or
 * udo.Pools writes the current line.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationTemplate
{
    using System.Linq;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
    using CylaLia.Core2.Beans;
    using CylaLia.Serialization.Objects.SerializationTemplate;
    using SerializationTemplate = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplate;

    public class SerializationTemplateSerializer : UdoBeanSerializer<SerializationTemplate, ISerializationTemplate>
    {
        /// <summary>
        /// Header fields come first, then the attribute rows, then the pool rows. Each child model
        /// goes through UDFsToModel on its own.
        /// </summary>
        public override SerializationTemplate ToModel(ISerializationTemplate udo)
        {
            var model = new SerializationTemplate();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Active = udo.U_Active;
            model.U_Remarks = udo.U_Remarks;
            model.IsUsedInSerialMasterData = udo.IsUsedInSerialMasterData;
            model.AttributesDeleted = udo.AttributesDeleted;
            model.PoolsDeleted = udo.PoolsDeleted;
            this.UDFsToModel(udo, model);
            model.Attributes = new System.Collections.Generic.List<SerializationTemplateAttribute>();
            // Rows for which IsRowFilled returns false are dropped, so the model list can be
            // shorter than the bean collection. The filter casts each row to IAdvancedUDOChildBean
            // without a null check.
            udo.Attributes
                .Where(udoAttributes => (udoAttributes as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(
                    udoAttributes =>
                        {
                            var modelAttributes = new SerializationTemplateAttribute();
                            model.Attributes.Add(modelAttributes);

                            // Code, Object, U_DataType, DS_AttributeName and U_LineNum are read
                            // here but are not assigned back by Update or FillNew.
                            modelAttributes.Code = udoAttributes.Code;
                            modelAttributes.Object = udoAttributes.Object;
                            modelAttributes.U_Position = udoAttributes.U_Position;
                            modelAttributes.U_SNField = udoAttributes.U_SNField;
                            modelAttributes.U_DbField = udoAttributes.U_DbField;
                            modelAttributes.U_AttributeCode = udoAttributes.U_AttributeCode;
                            modelAttributes.U_DataType = udoAttributes.U_DataType;
                            modelAttributes.U_Length = udoAttributes.U_Length;
                            modelAttributes.U_GS1Dsc = udoAttributes.U_GS1Dsc;
                            modelAttributes.U_DataSource = udoAttributes.U_DataSource;
                            modelAttributes.U_SourceField = udoAttributes.U_SourceField;
                            modelAttributes.U_Direction = udoAttributes.U_Direction;
                            modelAttributes.U_TrimFrom = udoAttributes.U_TrimFrom;
                            modelAttributes.U_TrimTo = udoAttributes.U_TrimTo;
                            modelAttributes.U_ClusteringID = udoAttributes.U_ClusteringID;
                            modelAttributes.U_MGRPO = udoAttributes.U_MGRPO;
                            modelAttributes.U_MGRMOR = udoAttributes.U_MGRMOR;
                            modelAttributes.U_DisplayInWMS = udoAttributes.U_DisplayInWMS;
                            modelAttributes.U_CommonWMS = udoAttributes.U_CommonWMS;
                            modelAttributes.U_MandatoryScanWMS = udoAttributes.U_MandatoryScanWMS;
                            modelAttributes.U_DescriptionWMS = udoAttributes.U_DescriptionWMS;
                            modelAttributes.U_DefaultValue = udoAttributes.U_DefaultValue;
                            modelAttributes.U_UseSQLQuery = udoAttributes.U_UseSQLQuery;
                            modelAttributes.U_SQLQuery = udoAttributes.U_SQLQuery;
                            modelAttributes.U_UNPSequence = udoAttributes.U_UNPSequence;
                            modelAttributes.DS_AttributeName = udoAttributes.DS_AttributeName;
                            modelAttributes.U_LineNum = udoAttributes.U_LineNum;
                            this.UDFsToModel(udoAttributes, modelAttributes);
                        });
            // Pools follow the same pattern as attributes: only filled rows, each with a new model
            // object.
            model.Pools = new System.Collections.Generic.List<SerializationTemplatePool>();
            udo.Pools
                .Where(udoPools => (udoPools as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(
                    udoPools =>
                        {
                            var modelPools = new SerializationTemplatePool();
                            model.Pools.Add(modelPools);

                            modelPools.U_PoolCode = udoPools.U_PoolCode;
                            modelPools.DS_PoolName = udoPools.DS_PoolName;
                            modelPools.U_LineNum = udoPools.U_LineNum;
                            this.UDFsToModel(udoPools, modelPools);
                        });
            return model;
        }

        /// <summary>
        /// Update edits an existing bean in place and returns that same instance. Header fields are
        /// handled first, then attributes, then pools.
        /// </summary>
        public override ISerializationTemplate Update(ISerializationTemplate udo, SerializationTemplate model)
        {
            udo.Code = model.Code;
            udo.Name = model.Name;
            udo.U_Active = model.U_Active;
            udo.U_Remarks = model.U_Remarks;

            // An empty flag becomes false, so a null here always clears a true already stored on
            // the bean.
            if (model.AttributesDeleted.HasValue)
            {
                udo.AttributesDeleted = model.AttributesDeleted.Value;
            }
            else
            {
                udo.AttributesDeleted = false;
            }

            if (model.PoolsDeleted.HasValue)
            {
                udo.PoolsDeleted = model.PoolsDeleted.Value;
            }
            else
            {
                udo.PoolsDeleted = false;
            }

            this.UDFsToUdo(udo, model, true);
            // A null list is treated as empty. The deletion pass below then removes every existing
            // attribute row, because no row can match.
            if (model.Attributes == null)
            {
                model.Attributes = new System.Collections.Generic.List<SerializationTemplateAttribute>();
            }

            // These are the bean's existing rows, captured before any rows are added. They serve
            // both for choosing deletions and for finding rows by U_LineNum.
            var attributesMasterBean = (udo.Attributes as IAdvancedUDOChildBean).IMasterBean.Childs;
            attributesMasterBean
                .Where(
                    childBean =>
                        !model.Attributes.Any(
                            attributes => (childBean as ISerializationTemplateAttribute).U_LineNum == attributes.U_LineNum))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => udo.Attributes.DelRowAtPos(i));
             model.Attributes.ForEach(
                attributes =>
                    {
                        ISerializationTemplateAttribute udoAttributes = null;
                        // U_LineNum 0 marks a new entry. A row is appended and made current, and
                        // the collection itself then serves as the target for the assignments that
                        // follow.
                        if (attributes.U_LineNum == 0)
                        {
                            udo.Attributes.Add();
                            udo.Attributes.SetCurrentLine(udo.Attributes.Count - 1);
                            udoAttributes = udo.Attributes;
                        }
                        else
                        {
                            // Looks up a nonzero line number among the captured rows. If two model
                            // entries share a line number, both write to the same row and the
                            // later entry's values win.
                            udoAttributes = attributesMasterBean.FirstOrDefault(
                                childBean =>
                                    (childBean as ISerializationTemplateAttribute).U_LineNum == attributes.U_LineNum) as ISerializationTemplateAttribute;

                            // A line number that no bean row has stops the whole update with
                            // NotFoundException, naming the field and the missing value. Changes
                            // already made to earlier rows stay on the bean.
                            if (udoAttributes == null)
                                throw new NotFoundException(
                                    "CylaLia.Serialization.Objects.SerializationTemplate.ISerializationTemplateAttribute.U_LineNum",
                                    $"{attributes.U_LineNum}");
                        }

                        // Each empty numeric below (position, length, trim bounds, UNP sequence)
                        // is written as 0. For example, U_TrimTo null resets a stored 12 to 0.
                        if (attributes.U_Position.HasValue)
                        {
                            udoAttributes.U_Position = attributes.U_Position.Value;
                        }
                        else
                        {
                            udoAttributes.U_Position = 0;
                        }

                        udoAttributes.U_SNField = attributes.U_SNField;
                        udoAttributes.U_DbField = attributes.U_DbField;
                        udoAttributes.U_AttributeCode = attributes.U_AttributeCode;

                        if (attributes.U_Length.HasValue)
                        {
                            udoAttributes.U_Length = attributes.U_Length.Value;
                        }
                        else
                        {
                            udoAttributes.U_Length = 0;
                        }

                        udoAttributes.U_GS1Dsc = attributes.U_GS1Dsc;
                        udoAttributes.U_DataSource = attributes.U_DataSource;
                        udoAttributes.U_SourceField = attributes.U_SourceField;
                        udoAttributes.U_Direction = attributes.U_Direction;

                        if (attributes.U_TrimFrom.HasValue)
                        {
                            udoAttributes.U_TrimFrom = attributes.U_TrimFrom.Value;
                        }
                        else
                        {
                            udoAttributes.U_TrimFrom = 0;
                        }

                        if (attributes.U_TrimTo.HasValue)
                        {
                            udoAttributes.U_TrimTo = attributes.U_TrimTo.Value;
                        }
                        else
                        {
                            udoAttributes.U_TrimTo = 0;
                        }

                        udoAttributes.U_ClusteringID = attributes.U_ClusteringID;
                        udoAttributes.U_MGRPO = attributes.U_MGRPO;
                        udoAttributes.U_MGRMOR = attributes.U_MGRMOR;
                        udoAttributes.U_DisplayInWMS = attributes.U_DisplayInWMS;
                        udoAttributes.U_CommonWMS = attributes.U_CommonWMS;
                        udoAttributes.U_MandatoryScanWMS = attributes.U_MandatoryScanWMS;
                        udoAttributes.U_DescriptionWMS = attributes.U_DescriptionWMS;
                        udoAttributes.U_DefaultValue = attributes.U_DefaultValue;
                        udoAttributes.U_UseSQLQuery = attributes.U_UseSQLQuery;
                        udoAttributes.U_SQLQuery = attributes.U_SQLQuery;

                        if (attributes.U_UNPSequence.HasValue)
                        {
                            udoAttributes.U_UNPSequence = attributes.U_UNPSequence.Value;
                        }
                        else
                        {
                            udoAttributes.U_UNPSequence = 0;
                        }

                        // Attribute UDFs are copied last, after all the fixed columns of the row
                        // are set.
                        this.UDFsToUdo(udoAttributes, attributes, true);
                    });
            if (model.Pools == null)
            {
                model.Pools = new System.Collections.Generic.List<SerializationTemplatePool>();
            }

            var poolsMasterBean = (udo.Pools as IAdvancedUDOChildBean).IMasterBean.Childs;
            poolsMasterBean
                .Where(
                    childBean =>
                        !model.Pools.Any(
                            pools => (childBean as ISerializationTemplatePool).U_LineNum == pools.U_LineNum))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => udo.Pools.DelRowAtPos(i));
             model.Pools.ForEach(
                pools =>
                    {
                        ISerializationTemplatePool udoPools = null;
                        if (pools.U_LineNum == 0)
                        {
                            udo.Pools.Add();
                            udo.Pools.SetCurrentLine(udo.Pools.Count - 1);
                            udoPools = udo.Pools;
                        }
                        else
                        {
                            udoPools = poolsMasterBean.FirstOrDefault(
                                childBean =>
                                    (childBean as ISerializationTemplatePool).U_LineNum == pools.U_LineNum) as ISerializationTemplatePool;

                            if (udoPools == null)
                                throw new NotFoundException(
                                    "CylaLia.Serialization.Objects.SerializationTemplate.ISerializationTemplatePool.U_LineNum",
                                    $"{pools.U_LineNum}");
                        }

                        // On pool rows, only U_PoolCode and the UDF fields are written.
                        udoPools.U_PoolCode = pools.U_PoolCode;
                        this.UDFsToUdo(udoPools, pools, true);
                    });

            return udo;
        }

        /// <summary>
        /// FillNew assumes a fresh bean. It does no matching and no deletion, and it writes each
        /// child entry into the current line.
        /// </summary>
        public override ISerializationTemplate FillNew(ISerializationTemplate udo, SerializationTemplate model)
        {
            udo.Code = model.Code;
            udo.Name = model.Name;
            udo.U_Active = model.U_Active;
            udo.U_Remarks = model.U_Remarks;

            // When a flag is empty, the bean's existing value is kept instead of being forced to
            // false as in Update.
            if (model.AttributesDeleted.HasValue)
            {
                udo.AttributesDeleted = model.AttributesDeleted.Value;
            }

            if (model.PoolsDeleted.HasValue)
            {
                udo.PoolsDeleted = model.PoolsDeleted.Value;
            }

            this.UDFsToUdo(udo, model, true);
            if (model.Attributes == null)
            {
                model.Attributes = new System.Collections.Generic.List<SerializationTemplateAttribute>();
            }

            // For each entry, fields are written to the current attribute line. A new row is then
            // appended and made current, so the next entry lands on a new line. Empty nullables
            // are skipped here, so those columns keep the new row's defaults.
            model.Attributes.ForEach(
                attributes =>
                    {
                        if (attributes.U_Position.HasValue)
                        {
                            udo.Attributes.U_Position = attributes.U_Position.Value;
                        }

                        udo.Attributes.U_SNField = attributes.U_SNField;
                        udo.Attributes.U_DbField = attributes.U_DbField;
                        udo.Attributes.U_AttributeCode = attributes.U_AttributeCode;

                        if (attributes.U_Length.HasValue)
                        {
                            udo.Attributes.U_Length = attributes.U_Length.Value;
                        }

                        udo.Attributes.U_GS1Dsc = attributes.U_GS1Dsc;
                        udo.Attributes.U_DataSource = attributes.U_DataSource;
                        udo.Attributes.U_SourceField = attributes.U_SourceField;
                        udo.Attributes.U_Direction = attributes.U_Direction;

                        if (attributes.U_TrimFrom.HasValue)
                        {
                            udo.Attributes.U_TrimFrom = attributes.U_TrimFrom.Value;
                        }

                        if (attributes.U_TrimTo.HasValue)
                        {
                            udo.Attributes.U_TrimTo = attributes.U_TrimTo.Value;
                        }

                        udo.Attributes.U_ClusteringID = attributes.U_ClusteringID;
                        udo.Attributes.U_MGRPO = attributes.U_MGRPO;
                        udo.Attributes.U_MGRMOR = attributes.U_MGRMOR;
                        udo.Attributes.U_DisplayInWMS = attributes.U_DisplayInWMS;
                        udo.Attributes.U_CommonWMS = attributes.U_CommonWMS;
                        udo.Attributes.U_MandatoryScanWMS = attributes.U_MandatoryScanWMS;
                        udo.Attributes.U_DescriptionWMS = attributes.U_DescriptionWMS;
                        udo.Attributes.U_DefaultValue = attributes.U_DefaultValue;
                        udo.Attributes.U_UseSQLQuery = attributes.U_UseSQLQuery;
                        udo.Attributes.U_SQLQuery = attributes.U_SQLQuery;

                        if (attributes.U_UNPSequence.HasValue)
                        {
                            udo.Attributes.U_UNPSequence = attributes.U_UNPSequence.Value;
                        }

                        this.UDFsToUdo(udo.Attributes, attributes, true);
                        // The row is appended after the entry's fields are written, not before.
                        // With two entries, for example, the first fills the starting line, Add
                        // creates a second line for the next entry, and a third line is created
                        // after that.
                        udo.Attributes.Add();
                        udo.Attributes.SetCurrentLine(udo.Attributes.Count - 1);
                    });
            if (model.Pools == null)
            {
                model.Pools = new System.Collections.Generic.List<SerializationTemplatePool>();
            }

            // Pools use the same write, then append, then move to the last row sequence. Only the
            // pool code and the UDF fields are set.
            model.Pools.ForEach(
                pools =>
                    {
                        udo.Pools.U_PoolCode = pools.U_PoolCode;
                        this.UDFsToUdo(udo.Pools, pools, true);
                        udo.Pools.Add();
                        udo.Pools.SetCurrentLine(udo.Pools.Count - 1);
                    });

            return udo;
        }
    }
}
