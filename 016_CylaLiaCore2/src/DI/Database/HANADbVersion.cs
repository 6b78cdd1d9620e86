/*
 * Reads the HANA server version and a company version number through QueryManager, running a
 * one-column query with the caller's token and taking field 0 of the result. GetHANADbVersion
 * passes the server's version text to Parse, which splits the first dotted four-part number into
 * Major, Minor, Build and Revision. GetBasedOnCmpany returns the company table's integer
 * unchanged. Every catch rethrows the original exception.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core2.DI.Database
{
	public class HANADbVersion
	{
		public static int GetBasedOnCmpany(string Token)
		{
			int returnValue;
			try
			{
				int Cmpver = GeCompanyVersion(Token);
                returnValue = Cmpver;
			}
			catch
			{
				throw;
			}
			return returnValue;
		}

		public static HANADbVersion Parse(string input)
		{
			HANADbVersion returnValue;
			try
			{
				// Four digit groups separated by dots, where only the last group is required;
				// Regex.Match returns the leftmost match in the input.
				String expr = @"(\d+)?\.(\d+)?\.(\d+)?\.(\d+)";
				Match match = System.Text.RegularExpressions.Regex.Match(input, expr);
				HANADbVersion d = new HANADbVersion();
				int index = -1;

				foreach (var groups in match.Groups)
				{
					switch (index)
					{
						case 0:
							d.Major = int.Parse(groups.ToString());
							break;
						case 1:
							d.Minor = int.Parse(groups.ToString());
							break;
						case 2:
							d.Build = int.Parse(groups.ToString());
							break;
						case 3:
							d.Revision = int.Parse(groups.ToString());
							break;
					}

					index++;
				}

				returnValue = d;
			}
			catch
			{
				throw;
			}
			return returnValue;
		}

		public static HANADbVersion GetHANADbVersion(string Token)
		{
			HANADbVersion returnValue;

			try
			{
				returnValue = Parse(GetDbVersion(Token));
			}
			catch
			{
				throw;
			}
			return returnValue;
		}

		private static string GetDbVersion(string token)
		{
			string returnValue;
			try
			{
				QueryManager qm = new QueryManager();
				qm.CommandText = "Select \"VERSION\" from \"SYS\".\"M_DATABASE\"";
				using (CTRecordset rs = qm.Execute(token))
				{
					// The cast requires column 0 to hold a string; any other type throws
					// InvalidCastException.
					string result =   (string)rs.Fields.Item(0).Value;
					returnValue = result;
				}
			}
			catch
			{
				throw;
			}
			return returnValue;
		}


		private static int GeCompanyVersion(string token)
		{
			int returnValue;
			try
			{
				QueryManager qm = new QueryManager();
				qm.CommandText = "Select \"Version\" from \"CINF\"";
				using (CTRecordset rs = qm.Execute(token))
				{
					// The value must be a boxed int for this unboxing cast to succeed.
					int result = (int)rs.Fields.Item(0).Value;
					returnValue = result;
				}
			}
			catch
			{
				throw;
			}
			return returnValue;
		}


		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		int major;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		int minor;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		int build;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		int revision;

		public int Major
		{
			get
			{
				return major;
			}
			set
			{
				major = value;
			}
		}
		public int Minor
		{
			get
			{
				return minor;
			}
			set
			{
				minor = value;
			}
		}
		public int Build
		{
			get
			{
				return build;
			}
			set
			{
				build = value;
			}
		}
		public int Revision
		{
			get
			{
				return revision;
			}
			set
			{
				revision = value;
			}
		}

		public HANADbVersion()
		{
		}
	}
}
