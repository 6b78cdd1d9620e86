/*
 * Declares one alert definition with settable name, priority, active flag, query, schedule and
 * history options; read-only execution timestamps; recipient and document collections; user
 * fields; and the XML methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[CylaLia.BaseLayer.SAP]
	public interface AlertManagement : IDisposable, IBaseSap
	{
		/// <summary>
		/// Code and Type have only getters, so an alert's identity and kind cannot be assigned
		/// through this interface.
		/// </summary>
		int Code
		{
			get;
		}

		string Name
		{
			set;
			get;
		}

		AlertManagementTypeEnum Type
		{
			get;
		}

		AlertManagementPriorityEnum Priority
		{
			set;
			get;
		}

		BoYesNoEnum Active
		{
			set;
			get;
		}

		string Param
		{
			set;
			get;
		}

		int QueryID
		{
			set;
			get;
		}

		AlertManagementFrequencyType FrequencyType
		{
			set;
			get;
		}

		int DayOfExecution
		{
			set;
			get;
		}

		DateTime ExecutionTime
		{
			set;
			get;
		}

		DateTime LastExecutionDate
		{
			get;
		}

		/// <summary>
		/// LastExecutionTime is an int, while ExecutionTime and NextExecutionTime are DateTime, so
		/// it cannot be compared with them without a conversion.
		/// </summary>
		int LastExecutionTime
		{
			get;
		}

		DateTime NextExecutionDate
		{
			get;
		}

		DateTime NextExecutionTime
		{
			get;
		}

		BoYesNoEnum SaveHistory
		{
			set;
			get;
		}

		AlertManagementRecipients AlertManagementRecipients
		{
			get;
		}

		AlertManagementDocuments AlertManagementDocuments
		{
			get;
		}

		int FrequencyInterval
		{
			set;
			get;
		}

		Fields UserFields
		{
			get;
		}

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}
}
