/*
 * Builds device identifier strings in two unrelated ways. One method reshapes a given ID string by
 * dropping and replacing characters. The other asks the kernel, through a native control call, for
 * a device ID block and formats its parts as hex.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CylaLia.License.Data.Tools.Hardware
{
	public class DeviceKey
	{
		public class DeviceInfo
		{
			[DllImport("coredll.dll", EntryPoint = "KernelIoControl")]
			static extern bool KernelIoControl(int IoControlCode, IntPtr InputBuffer,
			   int InputBufferSize, byte[] OutputBuffer,
			   int OutputBufferSize, ref int BytesReturned);

			/// <summary>
			/// Dashes are skipped. When the kept text is a non-empty multiple of five characters
			/// long, the next non-dash character is replaced by 'f'. Otherwise only characters at
			/// even indexes are kept, since (i % 3) + 2 is never zero. Example: "0123456789AB"
			/// keeps 0,2,4,6,8, turns 9 into f, keeps A, giving "02468fA".
			/// </summary>
			public static string SetUniqueID(string id)
			{
				StringBuilder buff = new StringBuilder();
				string IK = id;
				int IKLen = IK.Length;

				for (int i = 0; i < IKLen; i++)
				{
					if ((IK[i].ToString() != "-"))
						if (buff.Length > 0 && buff.Length % 5 == 0)
						{
							buff.Append("f");
						}
						else
						{
							if ((i % 2) - 1 != 0 && (i % 3) + 2 != 0)
							{
								if (IK[i] == 4 || IK[i] == 6)
								{
									if (IK[i] % 2 == 0)
									{
										buff.Append("5");
										continue;
									}
								}
								buff.Append(IK[i]);
							}
						}
				}
				return buff.ToString();
			}

			static int FILE_DEVICE_HAL = 0x101;
			static int FILE_ANY_ACCESS = 0x00000000;
			static int METHOD_BUFFERED = 0x00000000;
			/// <summary>
			/// Packs the fields into one code by shifts: 0x101 &lt;&lt; 16 | 0x54 &lt;&lt; 2 gives
			/// 0x01010150.
			/// </summary>
			static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL) << 16) | (FILE_ANY_ACCESS << 14) | (0x54 << 2) | METHOD_BUFFERED;

			public static string GetDeviceID()
			{
				byte[] outBuf = new byte[0x100];
				int outBufSize = outBuf.Length;
				int dwBytesCopied = 0;

				if (KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, outBuf, outBufSize, ref dwBytesCopied))
				{
					// The block begins with 32-bit offset and size fields at bytes 4, 12 and 16.
					// The ID part at devIDOffset is formatted as 8-4-4-4 hex digits, then each
					// preset byte follows as two hex digits.
					int devIDOffset = BitConverter.ToInt32(outBuf, 4);
					int presetIDOffset = BitConverter.ToInt32(outBuf, 12);
					int presetIDSize = BitConverter.ToInt32(outBuf, 16);
					StringBuilder buff = new StringBuilder();
					buff.Append(String.Format("{0:X8}-{1:X4}-{2:X4}-{3:X4}-",
					   BitConverter.ToInt32(outBuf, devIDOffset),
					   BitConverter.ToInt16(outBuf, devIDOffset + 4),
					   BitConverter.ToInt16(outBuf, devIDOffset + 6),
					   BitConverter.ToInt16(outBuf, devIDOffset + 8)));
					for (int i = presetIDOffset; i < presetIDOffset + presetIDSize; ++i)
					{
						buff.Append(String.Format("{0:X2}", outBuf[i]));
					}
					return buff.ToString();
				}
				else
				{
					// null, not "", signals that the control call failed.
					return null;
				}
			}
		}
	}
}
