/*
 * Reads an instance identifier from two link-local metadata endpoints, one plain text and one
 * JSON, and concatenates the results. Each reader turns any exception into "", and the public
 * method bounds both reads with a three-second wait.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace CylaLia.License.Data.Tools.Hardware {
	public class AwsDetect
	{
		

		private static string GetAwsInstanceID_()
		{
			try
			{
				return new StreamReader(WebRequest.Create("http://169.254.169.254/latest/meta-data/instance-id").GetResponse().GetResponseStream()).ReadToEnd();
			} catch (Exception)
			{
				return "";
			}
		}
		/// <summary>
		/// Returns the text between the first strStart at or after startIndex and the next strEnd
		/// after it; returns "" when either marker is absent anywhere in the string.
		/// </summary>
		private static string getBetween(string strSource, int startIndex ,string strStart, string strEnd)
		{
			if (strSource.Contains(strStart) && strSource.Contains(strEnd))
			{
				int Start = strSource.IndexOf(strStart, startIndex) + strStart.Length;
				int End = strSource.IndexOf(strEnd, Start);
				return strSource.Substring(Start, End - Start);
			}

			return "";
		}
		private static string GetHuaweiInstanceID_()
		{
			try
			{
				string s = new StreamReader(WebRequest.Create("http://169.254.169.254/openstack/latest/meta_data.json").GetResponse().GetResponseStream()).ReadToEnd();
				string findstr = "\"uuid\":";
				if (s.Contains(findstr))
				{
					int Start = s.IndexOf(findstr) + findstr.Length;

					// Start points just past the "uuid": label, so the text between the next two
					// quotes is taken: for "uuid": "ab1" this yields ab1.
					return getBetween(s, Start, "\"", "\"");
				}
				return "";
			}
			catch (Exception)
			{
				return "";
			}
		}

		public static string GetAwsInstanceID()
		{
			string instanceId = "";
			var t = Task.Run(() =>
			{
				instanceId = GetAwsInstanceID_() + GetHuaweiInstanceID_();
				return;
			});
			// instanceId is assigned only after both reads finish, so if the wait times out the
			// method returns "".
			t.Wait(3000);
			return instanceId;
		}
	}
}
