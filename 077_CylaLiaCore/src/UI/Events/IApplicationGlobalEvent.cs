/*
 * Hooks for company change, language change, server termination and shutdown, each receiving the
 * BoAppEventTypes value.
 */
using SAPbouiCOM;
namespace CylaLia.Core.UI.Events
{
	public interface IApplicationGlobalEvent
	{
		void OnCompanyChange(BoAppEventTypes EventType);

		void OnLanguageChange(BoAppEventTypes EventType);

		void OnServerTerminition(BoAppEventTypes EventType);

		void OnShutDown(BoAppEventTypes EventType);
	}
}
