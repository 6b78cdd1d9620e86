/*
 * Defines the business object for a business-partner lead-time rule, stored under one user-defined
 * object code and table. Before the base add or update runs, the rule's key fields (card code,
 * address, transport code) are validated and checked for an existing duplicate rule. Then its
 * priority is recomputed from those same keys. On add, a code is also generated and copied into
 * both Code and Name. IsValid runs the same checks without throwing and gathers the messages
 * instead; all field values live in FieldDictionary entries named after their columns.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;
using CylaLia.Core.Translations;
using System.Text;
using CylaLia.ProcessForce.API.Tools.MRP;

namespace CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime
{
    internal class BPLeadTime : UDOBean, IBPLeadTime
    {
        public BPLeadTime() : base()
        {
            // Starts with no child collections and no dynamic fields.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            UDOCode = "CT_PF_BPLeadTime";
            TableName = "CT_PF_OBLT";
            List_DynamicFields = new Dictionary<string, string>();
            NewMechanism = true;
        }


        /// <summary>
        /// Validate throws on a bad or duplicate rule, so priority recalculation and the base
        /// update are not reached for it.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                Validate();
                UpdatePriority();
                return base.BeforeUpdate();
            }
            catch (Exception ex)
            {
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Validation runs first, so no code is generated for a rule that fails the key or
        /// uniqueness checks.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                Validate();

                var code = codeGenerator.GenerateCode(Token, TableName);
                // A null or empty code from the generator stops the add with a UDOException rather
                // than saving a record without a key.
                if (string.IsNullOrEmpty(code))
                {
                    throw new UDOException("The code value could not be generated.", UDOCode);
                }

                // Name is given the same generated value as Code.
                this.Code = code;
                this.Name = code;
                UpdatePriority();
                return base.BeforeAdd();
            }
            catch (Exception ex)
            {
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Priority comes from MrpTools using the transport code, address and card code, so it is
        /// refreshed whenever the rule is added or updated.
        /// </summary>
        private void UpdatePriority()
        {
            U_Priority = MrpTools.GetPriorityForVendorLeadTime(U_TrnspCode, U_Address, U_CardCode);
        }

        private void Validate()
        {
            // Only the combined ErrorMsg reaches the exception; the per-field list is not passed
            // on.
            if (!MrpTools.ValidateRuleKeyParameters(Token, U_CardCode, U_Address, U_TrnspCode, out string ErrorMsg, out List<(string FieldName, string ErrorMessage)> failedFields))
            {
                throw new UDOException(ErrorMsg, UDOCode);
            }
            // The duplicate check runs only after the key parameters pass.
            CheckIfRuleIsUniqe();
        }

        [PostSharp.Patterns.Diagnostics.Log(AttributePriority = 2)]
        public bool IsValid(out string ErrorMsg, out List<(string FieldName, string ErrorMessage)> FailedFields)
        {
            // Unlike Validate, the duplicate check below still runs when this key check fails, so
            // ErrorMsg can hold messages from both.
            var result = MrpTools.ValidateRuleKeyParameters(Token, this.U_CardCode, this.U_Address, this.U_TrnspCode, out ErrorMsg, out FailedFields);
            var sb = new StringBuilder(ErrorMsg);
            try
            {
                CheckIfRuleIsUniqe();
            }
            catch (Exception ex)
            {
                // The duplicate-rule message is added on its own line after any key-parameter
                // errors, and the result becomes false.
                sb.AppendLine(ex.Message);
                result = false;
            }
            ErrorMsg = sb.ToString();
            return result;
        }
        private void CheckIfRuleIsUniqe()
        {
            // The whole bean is passed as IBPLeadTime, so MrpTools compares it against stored
            // rules.
            if (MrpTools.CheckIfGivenRuleAlreadyExists(Token, (IBPLeadTime)this))
            {
                // The translated message is filled in with the card code, address and transport
                // code of the clashing rule.
                throw new UDOException(
                    Translation.GetTranslatedMessage("CT_PF_BPLeadTimeRuleAlreadyExists", U_CardCode, U_Address, U_TrnspCode),
                    UDOCode);
            }
        }
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }

        /// <summary>
        /// Any value set here is overwritten by UpdatePriority on every add and update.
        /// </summary>
        public Int32 U_Priority
        {
            get
            {
                return FieldDictionary["U_Priority"].Value;
            }
            set
            {
                FieldDictionary["U_Priority"].Value = value;
            }
        }

        public string U_CardCode
        {
            get
            {
                return FieldDictionary["U_CardCode"].Value;
            }
            set
            {
                FieldDictionary["U_CardCode"].Value = value;
            }
        }

        public Int32 U_TrnspCode
        {
            get
            {
                return FieldDictionary["U_TrnspCode"].Value;
            }
            set
            {
                FieldDictionary["U_TrnspCode"].Value = value;
            }
        }

        public string U_Address
        {
            get
            {
                return FieldDictionary["U_Address"].Value;
            }
            set
            {
                FieldDictionary["U_Address"].Value = value;
            }
        }

        public YesNoType U_Active
        {
            get
            {
                return FieldDictionary["U_Active"].Value;
            }
            set
            {
                FieldDictionary["U_Active"].Value = value;
            }
        }

        public YesNoType U_Add
        {
            get
            {
                return FieldDictionary["U_Add"].Value;
            }
            set
            {
                FieldDictionary["U_Add"].Value = value;
            }
        }

        public Int32 U_LeadTime
        {
            get
            {
                return FieldDictionary["U_LeadTime"].Value;
            }
            set
            {
                FieldDictionary["U_LeadTime"].Value = value;
            }
        }
    }
}
