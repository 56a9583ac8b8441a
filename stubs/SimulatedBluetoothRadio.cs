// Stand-in, compiled off Windows only: the local Bluetooth radio with the one device in range, the
// simulated WGA3 box. The stand-ins for Ws2_32, BthProps and Kernel32 share it.
using System;

namespace stubs
{
	public static class SimulatedBluetoothRadio
	{
		/// <summary>
		/// Address as P_BLUETOOTH_ADDRESS.getValueAsString writes it.
		/// </summary>
		public const string BOX_ADDRESS = "0012F3306A51";
		public const string BOX_NAME = "WGA3";
		/// <summary>
		/// Class of device: uncategorized major class, no service bits.
		/// </summary>
		public const int BOX_CLASS_OF_DEVICE = 0x001F00;
		public const string RADIO_ADDRESS = "00155DA0B001";
		public const string RADIO_NAME = "SIMULATED-RADIO";

		public static readonly object sync = new object();

		public static SimulatedWga3Box box = new SimulatedWga3Box();

		/// <summary>
		/// Paired with this computer; bluetoothRemoveDevice clears it, a connection pairs the box
		/// again.
		/// </summary>
		public static bool remembered = true;
		public static bool authenticated = true;
		public static int openConnections = 0;
		public static DateTime lastSeen = DateTime.Now;
		public static DateTime lastUsed = DateTime.Now;

		/// <summary>
		/// Handles of radios and searches handed out and not yet closed.
		/// </summary>
		public static readonly System.Collections.Generic.HashSet<uint> openHandles = new System.Collections.Generic.HashSet<uint>();
		private static uint nextHandle = 0x1000;

		public static uint openHandle()
		{
			lock (sync) {
				openHandles.Add(++nextHandle);
				return nextHandle;
			}
		}

		public static bool isOpenHandle(uint handle)
		{
			lock (sync) {
				return openHandles.Contains(handle);
			}
		}

		public static bool closeHandle(uint handle)
		{
			lock (sync) {
				return openHandles.Remove(handle);
			}
		}

		public static bool isBoxAddress(string mac)
		{
			return BOX_ADDRESS.Equals(mac, StringComparison.OrdinalIgnoreCase);
		}
	}
}
