/*
 * Exposes a resource's name, foreign name, type, group, unit of measure and issue method by
 * reading and writing the matching members of the wrapped `resource` object; the two enum
 * properties translate between the CylaLia and SAPbobsCOM enum types on each access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	internal partial class ResourceSap : CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.Resource
	{		
		/// <summary>
		/// Reads and writes go straight to `resource`, with no validation or caching.
		/// </summary>
		public string Name
		{
			get
			{
				
			return resource.Name;
			}
			set
			{
				
			resource.Name = value;
			}
		}
		public string ForeignName
		{
			get
			{
				
			return resource.ForeignName;
			}
			set
			{
				
			resource.ForeignName = value;
			}
		}
		/// <summary>
		/// Converts with `Wrapper.ConvertEnum` in both directions, so a value must exist in both
		/// enum types.
		/// </summary>
		public CylaLia.BaseLayer.DI.ResourceTypeEnum Type
		{
			get
			{
				
			return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceTypeEnum>(resource.Type);
			}
			set
			{
				
			resource.Type = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceTypeEnum>(value);
			}
		}
		/// <summary>
		/// The group is kept as a plain integer and passed through unchanged.
		/// </summary>
		public int Group
		{
			get
			{
				
			return resource.Group;
			}
			set
			{
				
			resource.Group = value;
			}
		}
		public string UnitOfMeasure
		{
			get
			{
				
			return resource.UnitOfMeasure;
			}
			set
			{
				
			resource.UnitOfMeasure = value;
			}
		}
		/// <summary>
		/// Translated like `Type`, from SAPbobsCOM on get and to SAPbobsCOM on set.
		/// </summary>
		public CylaLia.BaseLayer.DI.ResourceIssueMethodEnum IssueMethod
		{
			get
			{
				
			return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceIssueMethodEnum>(resource.IssueMethod);
			}
			set
			{
				
			resource.IssueMethod = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceIssueMethodEnum>(value);
			}
		}
	}
}
