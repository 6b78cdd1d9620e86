/*
 * Records how long each phase of a cost roll-up run takes and how much process memory changes
 * across the run. Each instance holds its own phase timings, which TotalTime adds up. The memory
 * readings are static fields with a single pair for the whole process. Callers must call
 * MeasureMemoryBeforeOperations and then MeasureMemoryAfterOperations before MemoryReserved or
 * MemoryReservedInBytes give a meaningful difference.
 */
using System;
using System.Globalization;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
	internal class Performance
	{
		private static long MemoryBefore = 0;
		private static long MemoryAfter = 0;

		public long ItemsInitializationTime { get; set; }
		public long CostDetailsInitializationTime { get; set; }
		public long RolledCostsInitializationTime { get; set; }
		public long RawMaterialsInitializationTime { get; set; }
		public long CoproductsInitializationTime { get; set; }
		public long CoproductsCostingInitializationTime { get; set; }
		public long ScrapsInitializationTime { get; set; }
		public long ScrapsCostingInitializationTime { get; set; }
		public long RoutingsInitializationTime { get; set; }
		public long OperationsInitializationTime { get; set; }
		public long ResourcesInitializationTime { get; set; }
		public long ResourceDetailsInitializationTime { get; set; }
		public long ResourceDetailsCostsInitializationTime { get; set; }

		public long CalculationTime { get; set; }
		public long DataPreparingTime { get; set; }
		public long DataSavingTime { get; set; }

		/// <summary>
		/// Plain sum of all sixteen phase timings, in whatever unit the callers store.
		/// </summary>
		public long TotalTime
		{
			get
			{
				return
					ItemsInitializationTime
					+ CostDetailsInitializationTime
					+ RolledCostsInitializationTime
					+ RawMaterialsInitializationTime
					+ CoproductsInitializationTime
					+ CoproductsCostingInitializationTime
					+ ScrapsInitializationTime
					+ ScrapsCostingInitializationTime
					+ RoutingsInitializationTime
					+ OperationsInitializationTime
					+ ResourcesInitializationTime
					+ ResourceDetailsInitializationTime
					+ ResourceDetailsCostsInitializationTime
					+ CalculationTime
					+ DataPreparingTime
					+ DataSavingTime;
			}
		}

		public static long MemoryReserved
		{
			get
			{
				// Growth in virtual memory between the two readings. It is negative if the process
				// shrank, or if only the baseline has been taken, since MemoryAfter is then still
				// 0.
				return MemoryAfter - MemoryBefore;
			}
		}

		public static string MemoryReservedInBytes
		{
			get
			{
				long B = 1024;
				long KB = B * 1024;
				long MB = KB * 1024;
				long GB = MB * 1024;

				long bytes = MemoryReserved;
				double value = 0;

				string suffix = "";

				// Picks the largest power-of-1024 threshold the count reaches and divides by it.
				// For example, 1,572,864 bytes reaches 1,048,576 but not 1,073,741,824, so it
				// prints 1.5 MB. Negative counts fall through and print as raw bytes.
				if (bytes >= GB)
				{
					value = (double)bytes / GB;
					suffix = "TB";
				}
				else if (bytes >= MB)
				{
					value = (double)bytes / MB;
					suffix = "GB";
				}
				else if (bytes >= KB)
				{
					value = (double)bytes / KB;
					suffix = "MB";
				}
				else if (bytes >= B)
				{
					value = (double)bytes / B;
					suffix = "KB";
				}
				else
				{
					value = bytes;
					suffix = "B";
				}

				// Rounds to two decimals and formats with the invariant culture, so the decimal
				// separator is a dot.
				return $"{Convert.ToString(Math.Round(value, 2), CultureInfo.InvariantCulture)} {suffix}";
			}
		}

		public Performance()
		{
			ItemsInitializationTime = 0;
			CostDetailsInitializationTime = 0;
			RolledCostsInitializationTime = 0;
			RawMaterialsInitializationTime = 0;
			CoproductsInitializationTime = 0;
			CoproductsCostingInitializationTime = 0;
			ScrapsInitializationTime = 0;
			ScrapsCostingInitializationTime = 0;
			RoutingsInitializationTime = 0;
			OperationsInitializationTime = 0;
			ResourceDetailsInitializationTime = 0;
			ResourceDetailsInitializationTime = 0;
			ResourceDetailsCostsInitializationTime = 0;
			CalculationTime = 0;
			DataPreparingTime = 0;
			DataSavingTime = 0;
		}

		public static void MeasureMemoryBeforeOperations()
		{
			MemoryBefore = 0;
			MemoryAfter = 0;
			// Collects, waits for finalizers, then collects again, so objects released by
			// finalizers are also freed before the baseline is read.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			MemoryBefore = System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize64;
		}

		public static void MeasureMemoryAfterOperations()
		{
			// Reads the same virtual memory measure as the baseline so the two can be compared; no
			// collection runs first.
			MemoryAfter = System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize64;
		}
	}
}
