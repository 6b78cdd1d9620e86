/*
 * Represents the property rows attached to a resource, with each row's columns stored in the
 * inherited FieldDictionary under their column names. InitChild registers two display-only columns
 * and a row-number column, then subscribes to ValueChanged. Whenever U_PrpCode changes, the
 * handler resets the row's condition, loads the matching resource property document, and copies
 * its remarks and any user-defined fields both sides share into the row. DS_PrpName and DsRowNum
 * are derived values for display, and IsRowFilled decides which rows count as filled.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal class ResourceProperties : ChildBeans, IResourceProperties
    {
        /// <summary>
        /// Each of these properties reads and writes the FieldDictionary entry with its own name,
        /// so the key strings must match the column names.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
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

        /// <summary>
        /// Marked as the key through KeyProperty and has only a getter, so this class gives no way
        /// to assign the resource code.
        /// </summary>
        [KeyProperty("U_RscCode")]
        public string U_RscCode
        {
            get
            {
                return FieldDictionary["U_RscCode"].Value;
            }
        }

        public string U_PrpCode
        {
            get
            {
                return FieldDictionary["U_PrpCode"].Value; ;
            }
            set
            {
                FieldDictionary["U_PrpCode"].Value = value;
            }
        }

        public string U_WordCode
        {
            get { return FieldDictionary["U_WordCode"].Value; }
            set { FieldDictionary["U_WordCode"].Value = value; }
        }

        public string WordName
        {
            get { return FieldDictionary["WordName"].Value; }
            set { FieldDictionary["WordName"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        public ConditionType U_PrpConType
        {
            get { return FieldDictionary["U_PrpConType"].Value; }
            set { FieldDictionary["U_PrpConType"].Value = value; }
        }

        public double U_PrpConValue
        {
            get { return FieldDictionary["U_PrpConValue"].Value; }
            set { FieldDictionary["U_PrpConValue"].Value = value; }
        }

        public double U_PrpConValueTo
        {
            get { return FieldDictionary["U_PrpConValueTo"].Value; }
            set { FieldDictionary["U_PrpConValueTo"].Value = value; }
        }

        public string PropertyName
        {
            get { return FieldDictionary["PropertyName"].Value; }
            set { FieldDictionary["PropertyName"].Value = value; }
        }

        public string U_UnitOfMeasure
        {
            get { return FieldDictionary["U_UnitOfMeasure"].Value; }
            set { FieldDictionary["U_UnitOfMeasure"].Value = value; }
        }

        /// <summary>
        /// Enumerates the rows of this child collection through ChildBeansEnum, built over this
        /// instance.
        /// </summary>
        public IEnumerator<IResourceProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IResourceProperties>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// All three constructors pass their arguments straight to ChildBeans: a master flag, a
        /// ChildBeans to build from, or a master flag together with a master bean.
        /// </summary>
        public ResourceProperties(bool master) : base(master)
        {
        }

        public ResourceProperties(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ResourceProperties(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        private void ResourceProperties_U_PrpCodeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns an empty string without a lookup when no property code is set; otherwise it
        /// resolves the name through ItemUtils using this row's Token.
        /// </summary>
        public string DS_PrpName
        {
            get
            {
                if (String.IsNullOrEmpty(U_PrpCode))
                    return String.Empty;
                else
                    return ItemUtils.Technology.GetResourcePropertyName(Token, U_PrpCode);
            }
        }
        /// <summary>
        /// One-based row number for display: a CurrentPos of 0 gives "1".
        /// </summary>
        public string DsRowNum
        {
            get { return (CurrentPos + 1).ToString(); }
        }
        public override void InitChild()
        {
            // Maps PropertyName to the display column PrpNameDS and WordName to a column of the
            // same name, both as strings.
            RowNumUDS = "RowNumDS";
            UDSDeclaration.Add(new UDSDeclaration("PropertyName", "PrpNameDS", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("WordName", "WordName", typeof(string)));
            this.ValueChanged += new PropertyChangedEventHandler(RespurceProperty_ValueChanged);
        }

        /// <summary>
        /// Only a change to U_PrpCode does anything here. The assignments it makes raise
        /// ValueChanged for other property names, which this check ignores.
        /// </summary>
        private void RespurceProperty_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName.Equals("U_PrpCode"))
            {
                // Clears the condition to Equal with both bounds at 0, so limits set for the
                // previous property do not carry over to the new one.
                U_PrpConType = ConditionType.Equal;
                U_PrpConValue = 0;
                U_PrpConValueTo = 0;

                // Loads the resource property document whose code matches the new U_PrpCode and
                // takes its remarks into this row.
                var resourceProperty = Core.Factory.UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ResourceProperty) as IResourceProperty;
                resourceProperty.GetByRscPrpCode(U_PrpCode);
                U_Remarks = resourceProperty.U_RscPrpRemarks;

                // Copies only user-defined fields that exist on both documents. An exception on
                // one field is caught and ignored, so the remaining fields are still copied.
                foreach (string s in resourceProperty.UDFItems.getUDFNames())
                {
                    try
                    {
                        if (UDFItems.getUDFNames().Contains(s))
                        {
                            UDFItems.Item(s).Value = resourceProperty.UDFItems.Item(s).Value;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

            }

        }

        /// <summary>
        /// A row counts as filled as soon as it has a property code, whatever its other columns
        /// hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !String.IsNullOrEmpty(U_PrpCode);
        }
    }
}
