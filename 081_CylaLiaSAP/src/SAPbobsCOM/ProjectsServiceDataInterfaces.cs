/*
 * Lists the projects service data objects as 0 to 2: psProject, psProjectsParams and
 * psProjectParams.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("8521AC07-1CE9-4CDD-BE0F-24904534E508")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ProjectsServiceDataInterfaces")]
	public enum ProjectsServiceDataInterfaces
	{
		psProject,
		psProjectsParams,
		psProjectParams,
	}
}
