/*
 * Holds one qualification record as a user-defined object bean, with each property reading and
 * writing its own FieldDictionary entry. Before an add or an update, Validate requires a non-empty
 * Code and U_Description. Delete first asks CanDelete, which consults
 * PlantMaintenanceDeleteManager for this Code and falls back to the base rule when that gives no
 * answer.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Qualification
{
	[RequireLicence(RequiredLicenceType.ProcessForceModelUser)]
	class PMQualification : UDOBean , IPMQualification
	{
		public PMQualification()
		{
			NewMechanism = true;
			UDOCode = "CT_PF_Qualifctn";
			TableName = "CT_PF_OQLF";
			// Both dictionaries start empty with capacity one, and the constructor adds no child
			// beans to them.
			Childs = new Dictionary<string, ChildBeans>(1);
			ChildDictionary = new Dictionary<string, string>(1);
		}

		protected override bool BeforeAdd()
		{
			try
			{
				// Validate signals failure only by throwing, so BeforeAdd returns true only when
				// both checks pass, and the bare throw passes the exception on with its stack
				// intact.
				Validate();
			}
			catch (Exception)
			{
				throw;
			}
			return true;
		}
		protected override bool BeforeUpdate()
		{
			try
			{
				Validate();
			}
			catch (Exception e)
			{
				throw;
			}
			return true;
		}
		public override int Delete()
		{
			try
			{
				// The check runs before base.Delete, so a blocked record raises a translated error
				// that carries its Code and never reaches the base deletion.
				if(!CanDelete())
                {
					throw new Exception(Translation.GetTranslatedMessage("CT_PF_Qualification_CannotDeleteThisEntry", Code));
                }
				return base.Delete();
			}
			catch (Exception e)
			{
				throw;
			}
		}

		public override void FillAllUserDataSource(SAPbouiCOM.Form form)
		{
			try
			{
			}
			catch (Exception e)
			{
				throw;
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

		public string U_Description
		{
			get
			{
				return FieldDictionary["U_Description"].Value;
			}
			set
			{
				FieldDictionary["U_Description"].Value = value;
			}
		}
		public string U_Class
		{
			get
			{
				return FieldDictionary["U_Class"].Value;
			}
			set
			{
				FieldDictionary["U_Class"].Value = value;
			}
		}

		[System.ComponentModel.DefaultValue(YesNoType.No)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_Active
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
		[System.ComponentModel.DefaultValue(YesNoType.No)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrainingRecord
		{
			get
			{
				return FieldDictionary["U_TrainingRecord"].Value;
			}
			set
			{
				FieldDictionary["U_TrainingRecord"].Value = value;
			}
		}

		private void Validate()
		{
			// IsNullOrEmpty rejects null and "", but a whitespace-only Code such as " " passes.
			if (string.IsNullOrEmpty(this.Code))
			{
				throw new Exception(Translation.GetTranslatedMessage("CT_PF_Qualification_CodeIsNotDefinedError"));
			}
			if (string.IsNullOrEmpty(this.U_Description))
			{
				throw new Exception(Translation.GetTranslatedMessage("CT_PF_Qualification_NameIsNotDefinedError"));
			}
		}

        public override bool CanDelete()
        {
			// A null result means the manager made no decision for this Code, so base.CanDelete
			// decides; a non-null true or false is returned as it is.
			var result = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.PMQualification);
			if(result != null)
            {
				return result.Value;
            }
            return base.CanDelete();
        }
    }
}
