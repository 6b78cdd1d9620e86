/*
 * Issue methods for Resource.IssueMethod: rimBackflush is 0 and rimManual is 1.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceIssueMethodEnum
	{
		rimBackflush,
		rimManual
	}
}
