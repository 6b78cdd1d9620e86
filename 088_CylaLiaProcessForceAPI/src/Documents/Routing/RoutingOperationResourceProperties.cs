/*
 * Exposes one row of a routing operation's resource-property child collection, where every stored
 * column is read and written through FieldDictionary under a key equal to the property name.
 * InitChild subscribes to ValueChanged, so a change of U_PrpCode runs OnPrpCodeChanged. Unless the
 * parent Routing reports ChangingFromUdo, that handler loads the matching resource property
 * document and copies its remarks and any shared UDF values into this row. IsRowFilled treats a
 * row with no U_PrpCode as empty, and the DS_ properties are computed display values that are not
 * held in FieldDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal class RoutingOperationResourceProperties : ChildBeans, IRoutingOperationResourceProperties
    {
        public string Code
        {
            get
            {
                string retVal;
                retVal = FieldDictionary["Code"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                int retVal;
                retVal = FieldDictionary["LineId"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                string retVal;
                retVal = FieldDictionary["Object"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                int retVal;
                retVal = FieldDictionary["LogInst"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        /// <summary>
        /// Read-only here: the row's routing code is exposed only through a getter and is marked as
        /// the key column.
        /// </summary>
        [KeyProperty("U_RtgCode")]
        public string U_RtgCode
        {
            get
            {
                string retVal;
                retVal = FieldDictionary["U_RtgCode"].Value;
                return retVal;

            }
        }

        public int U_RtgOprCode
        {
            get
            {
                int retVal;
                retVal = FieldDictionary["U_RtgOprCode"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_RtgOprCode"].Value = value;
            }
        }

        public int U_RtgOprRscCode
        {
            get
            {
                int retVal;
                retVal = FieldDictionary["U_RtgOprRscCode"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_RtgOprRscCode"].Value = value;
            }

        }

        public string U_PrpCode
        {
            get
            {
                string retVal;
                retVal = FieldDictionary["U_PrpCode"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_PrpCode"].Value = value;
            }
        }

        /// <summary>
        /// Pairs the stored codes with integers by position, so "GT" pairs with 3 and "BT" with 7.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7 },
            new string[] { "EQ", "NE", "GT", "GE", "LT", "LE", "BT" }, 1)]
        public ConditionType U_PrpConType
        {
            get
            {
                ConditionType retVal;
                retVal = FieldDictionary["U_PrpConType"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_PrpConType"].Value = value;
            }
        }

        public double U_PrpConValue
        {
            get
            {
                double retVal;
                retVal = FieldDictionary["U_PrpConValue"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_PrpConValue"].Value = value;
            }
        }

        public double U_PrpConValueTo
        {
            get
            {
                double retVal;
                retVal = FieldDictionary["U_PrpConValueTo"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_PrpConValueTo"].Value = value;
            }
        }
        
        public string U_UnitOfMeasure
        {
            get
            {
                string retVal;
                retVal = FieldDictionary["U_UnitOfMeasure"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_UnitOfMeasure"].Value = value;
            }
        }

        public string U_WordCode
        {
            get
            {
                string retVal;
                retVal = FieldDictionary["U_WordCode"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_WordCode"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                string retVal;
                retVal = FieldDictionary["U_Remarks"].Value;
                return retVal;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields the typed
        /// interface, with ChildBeansEnum walking the rows of this instance.
        /// </summary>
        public new IEnumerator<IRoutingOperationResourceProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IRoutingOperationResourceProperties>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path forwards to the typed enumerator above, so both kinds
        /// of enumeration share one implementation.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// One-based row number for display, built from CurrentPos, so a CurrentPos of 0 reads as
        /// "1".
        /// </summary>
        public string DS_RowNum
        {
            get
            {
                return (CurrentPos + 1).ToString();

            }
        }
        /// <summary>
        /// Looks up the property's name from U_PrpCode on every read rather than storing it, so it
        /// follows the current code.
        /// </summary>
        public string DS_PrpName
        {
            get
            {
                return ItemUtils.Technology.GetResourcePropertyName(Token, U_PrpCode);
            }
        }

        /// <summary>
        /// The constructors only forward to ChildBeans; all state setup happens in the base class
        /// and in InitChild.
        /// </summary>
        public RoutingOperationResourceProperties(ChildBeans child) : base(child)
        {
            //empty
        }

        public RoutingOperationResourceProperties(bool master) : base(master)
        {
            //empty
        }

        public RoutingOperationResourceProperties(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
            //empty
        }

        /// <summary>
        /// Runs only through ValueChanged for U_PrpCode. It assumes BaseUdo is a Routing, because
        /// the cast throws InvalidCastException for any other type.
        /// </summary>
        private void OnPrpCodeChanged(object sender, EventArgs e)
        {
            // Skips the defaulting while the parent is being filled from the UDO, so values
            // already stored in the document are not replaced by defaults from the resource
            // property.
            if (!((Routing)BaseUdo).ChangingFromUdo)
            {
                IResourceProperty prp = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceProperty);
                prp.GetByRscPrpCode(U_PrpCode);
                // Remarks are copied after the first lookup whatever it returned. Only the UDF
                // copy below depends on a lookup returning 0.
                U_Remarks = prp.U_RscPrpRemarks;
                if (prp.GetByRscPrpCode(U_PrpCode) == 0)
                {

                    // Copies only the UDF names that both documents define. A name present on the
                    // resource property but not on this row is skipped, not added.
                    foreach (string name in prp.UDFItems.getUDFNames())
                    {
                        if (UDFItems.getUDFNames().Contains(name))
                        {
                            UDFItems.Item(name).Value = prp.UDFItems.Item(name).Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty or null U_PrpCode marks the row as unfilled, whatever the other columns hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            bool retVal;
            if (string.IsNullOrEmpty(U_PrpCode)) return false;
            retVal = true;
            return retVal;
        }

        public override void InitChild()
        {
            // Subscribing here is what connects edits of U_PrpCode to OnPrpCodeChanged. Without
            // it, a change of property code would copy nothing.
            ValueChanged += RoutingOperationResourceProperties_ValueChanged;
            base.InitChild();
        }

        private void RoutingOperationResourceProperties_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // The switch ignores every other property name, including U_Remarks set by the
            // handler, so that assignment does not send control back into OnPrpCodeChanged.
            var propName = eventArgs.PropertyName;
            switch (propName)
            {
                case "U_PrpCode":
                    OnPrpCodeChanged(sender, eventArgs);
                    break;
            }
        }

    }
}
