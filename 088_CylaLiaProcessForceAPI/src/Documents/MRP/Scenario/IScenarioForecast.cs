/*
 * Describes a scenario's forecast selection rows: a forecast code, a U_Selected flag, and
 * getter-only DS_ fields for name and dates. The type enumerates itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
	[AppEngineUDOChildBeanAttribute]
	public interface IScenarioForecast : IUDOChildBean, IEnumerable<IScenarioForecast>
	{
		[AppEnginePropertyIgnore]
		new string Code { get; }
		[AppEnginePropertyIgnore]
		new int LineId { get; }
		[AppEnginePropertyIgnore]
		new string Object { get; }
		[AppEnginePropertyIgnore]
		new int LogInst { get; }
		
		string U_ForecastCode { get; set; }
		[DefaultValue(YesNoType.No)]
		YesNoType U_Selected { get; set; }
		
		
		/// <summary>
		/// These have no setters, so they are read-only here; their names match the forecast
		/// header's U_ForecastName, U_StartDate and U_EndDate.
		/// </summary>
		string DS_ForecastName { get;  }
		DateTime DS_StartDate { get;  }
		DateTime DS_EndDate { get;  }
	}
}
