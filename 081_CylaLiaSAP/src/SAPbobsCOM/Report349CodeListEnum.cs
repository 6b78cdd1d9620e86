/*
 * Gives the report code letters. r349cEmpty takes 0 for no code, and the lettered codes follow
 * from 1 to 7 in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("4883EF76-45EF-47EC-BD11-D28C72F157BC")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.Report349CodeListEnum")]
	public enum Report349CodeListEnum
	{
		r349cEmpty,
		r349cE,
		r349cA,
		r349cT,
		r349cS,
		r349cI,
		r349cM,
		r349cH,
	}
}
