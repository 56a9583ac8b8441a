/*
 * Tells a failed Windows call (1) apart from library-level errors (2); WinException uses it to
 * choose its message format.
 */
namespace win32tools {
	public enum EXTYPE {
		WinCall = 1,
		Api = 2
	}

}
