/*
 * Base for objects that describe a Win32 structure in unmanaged memory, tracking its address and
 * size and whether the block is owned or borrowed. Subclasses call allocMemory for an owned block
 * or allocParentMemory for one inside another structure, then use the inherited peek/poke helpers.
 * freeMemory, reached through destroy or Dispose, releases only owned blocks.
 */
using System;
using System.Runtime.InteropServices;

namespace win32tools
{
	public abstract class Win32Structure : Win32Base, IDisposable
	{
		/// <summary>
		/// DOTNET, the default, means no unmanaged block is attached; only OwnHeap blocks are freed
		/// here.
		/// </summary>
		protected enum MEMTYPE {
			DOTNET,
			ParentHeap,
			OwnHeap
		}
		protected volatile MEMTYPE memoryType = MEMTYPE.DOTNET;
		protected volatile IntPtr adr = IntPtr.Zero;
		protected volatile UInt32 size = 0;

		public int lastError = 0;

		public abstract string getStructureType();

		public bool usesWindowsHeapMemory()
		{
			if (memoryType == MEMTYPE.DOTNET) {
				return false;
			}
			return true;
		}
		protected void allocMemory(UInt32 newSize)
		{
			adr = Marshal.AllocHGlobal((int)newSize);
			size = newSize;
			memoryType = MEMTYPE.OwnHeap;
		}
		protected void allocParentMemory(IntPtr adr, UInt32 size)
		{
			if (adr == IntPtr.Zero) {
				throw new WinException(WinExceptionCode.functionAbortedNullPointer);
			}
			this.adr = adr;
			this.size = size;
			memoryType = MEMTYPE.ParentHeap;
		}
		protected void freeMemory()
		{
			var oldAdr = adr;
			// Address and size are cleared before the free, so afterwards the object reports size
			// 0 and checkNullPointer throws.
			adr = IntPtr.Zero;
			size = 0;
			if (memoryType == MEMTYPE.OwnHeap) {
				Marshal.FreeHGlobal(oldAdr);
			}
		}

		public void zeroMemory()
		{
			for(int i = 0; i < size; i++) {
				doPokeByte(adr, i, 0);
			}
		}
		public IntPtr getStructurePointer()
		{
			return adr;
		}
		public IntPtr getStructurePointer(int ofs)
		{
			return IntPtr.Add(adr, ofs);
		}
		public virtual UInt32 getStructureSize()
		{
			return size;
		}

		public byte[] getStructureData()
		{
			byte[] data = new Byte[size];
			doPeekBytes(adr, 0, ref data, 0, size);
			return data;
		}
		public void setStructureData(byte[] data)
		{
			UInt32 len = size;
			// Copies min(size, data.Length) bytes: a 10-byte array into a 4-byte structure writes
			// 4 bytes, and an empty array writes nothing.
			if (data.Length < len) {
				len = (uint)data.Length;
			}
			if (len == 0) {
				return;
			}
			doPokeBytes(adr, 0, data, 0, len);
		}

		public void checkNullPointer(string callingProc)
		{
			// The test is on size rather than adr, so a freed or never-allocated object counts as
			// a null pointer.
			if (size == 0) {
				throw new WinException(callingProc, WinExceptionCode.functionAbortedNullPointer, "");
			}
		}

		public void destroy()
		{
			freeMemory();
		}

		private volatile bool isFinalized = false;

		public void Dispose()
		{
			bool doubleCheck = false;
			// A second Dispose is logged but still reaches freeMemory.
			if (isFinalized == true) {
				doubleCheck = true;
			}
			isFinalized = true;
			if (doubleCheck == true) {
				logger.TelriNoLogger.logError(logger.ModuleEnum.BasicSystem, GetType(), "finalize", "Finalizer called twice!");
			}
			freeMemory();
		}

		public int getLastError()
		{
			return lastError;
		}
	}
}
