using System;

namespace win32tools
{
	/// <summary>
	/// Base of the dll bindings in win32tools.dlls: turns a typed parameter into the uint value
	/// that is passed to the system call.
	/// </summary>
	public class Win32Module
	{
		public Win32Module()
		{
		}

		/// <summary>
		/// A null parameter is passed as 0 (NULL).
		/// </summary>
		protected static uint convPar(Win32Parameter p)
		{
			if (p == null) {
				return 0;
			}
			return p.getParamValue();
		}
	}
}
