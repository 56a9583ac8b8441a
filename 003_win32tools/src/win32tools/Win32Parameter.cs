/*
 * Every parameter reports its structure type and size, plus a 32-bit value passed as a pointer or
 * an integer.
 */
using System;
using win32tools.parameter;

namespace win32tools{

	public enum PARAMTYPE {
		Pointer = 1,
		Integer = 2,
	}

	public interface Win32Parameter {
		string getStructureType();
		uint getStructureSize();
		PARAMTYPE getParamType();
		UInt32 getParamValue();
	}

}
