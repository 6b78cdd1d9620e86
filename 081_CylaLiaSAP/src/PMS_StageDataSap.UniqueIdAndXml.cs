/*
 * Passes the stage data's properties and its XML export and import through to the wrapped SAP
 * object. The user fields get a wrapper on first use. The two file methods then call Execute with
 * the method's name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
internal partial class PMS_StageDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_StageData
{
	public string UniqueID
	{
		get
		{
			return pms_stagedata.UniqueID;
		}
		set
		{
			
			pms_stagedata.UniqueID = value;
		}
	}

	public DateTime FinishedDate
	{
		get
		{
			return pms_stagedata.FinishedDate;
		}
		set
		{
			
			pms_stagedata.FinishedDate = value;
		}
	}

	public CylaLia.BaseLayer.DI.Fields UserFields
	{
		get
		{
			// The wrapper is built once and cached. It is added to disposables with a delegate
			// that re-reads the SAP UserFields.
			if(userfields == null)
			{
				userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pms_stagedata.UserFields,this);
				disposables.Add(new DisposeDecriptor()
				{
					BaseObject = userfields,
					GetOriginSAPValueMethod = () => pms_stagedata.UserFields,
					NameProperty = "UserFields"
				});
			}
			return userfields;
		}
	}
	
	public void ToXMLFile(string bstrFileName)
	{

		pms_stagedata.ToXMLFile(bstrFileName);
		// Runs only if the file call did not throw.
		Execute(OriginalSapObject, "ToXMLFile");

	}

	public string ToXMLString()
	{
		// Unlike the file methods, the string and schema calls skip Execute.
		var retVal = pms_stagedata.ToXMLString();
		return retVal;
	}

	public string GetXMLSchema()
	{
		var retVal = pms_stagedata.GetXMLSchema();
		return retVal;
	}

	public void FromXMLFile(string bstrFileName)
	{

		pms_stagedata.FromXMLFile(bstrFileName);
		Execute(OriginalSapObject, "FromXMLFile");

	}

}
}
