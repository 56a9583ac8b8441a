namespace wga3.structs.values
{
	/** WGA Status Codes.<br>
     *
     * This structure is used to hold the current instruction codes and their labels for different
     * activities in the WGA. Every time the status of the system is changed to any one out of
     * the available modes, this structure is populated with current mode label.<br>
	 */
	public class WgaStatus
	{
		// constants
		public const int _Unknown            = 0;
		/// <summary>
		/// These ids are the numeric status codes of the device. Each has exactly one shared
		/// instance below.
		/// </summary>
		public const int _Standby            = 1;
		public const int _Spuelen            = 2;
		public const int _NullgasJustierung  = 3;
		public const int _Waermen            = 4;
		public const int _MeasuringOtto      = 5;
		public const int _Lecktest           = 6;
		public const int _HcResidueTest      = 7;
		public const int _MeasuringRpmTemp   = 8;
		public const int _SpanGas			 = 9;
		public const int _Freezed			 = 10;

		// outside fields
		public readonly int id;
		
		/// <summary>
		/// The constructor is private, so only the static instances exist and references can be
		/// compared directly.
		/// </summary>
		private WgaStatus(int id)
		{
			this.id = id;
        }

        // enumeration values
        public static readonly WgaStatus Unknown = new WgaStatus(_Unknown);
        public static readonly WgaStatus Standby = new WgaStatus(_Standby);
        public static readonly WgaStatus Spuelen = new WgaStatus(_Spuelen);
        public static readonly WgaStatus NullgasJustierung = new WgaStatus(_NullgasJustierung);
        public static readonly WgaStatus Waermen = new WgaStatus(_Waermen);
        public static readonly WgaStatus MeasuringOtto = new WgaStatus(_MeasuringOtto);
        public static readonly WgaStatus Lecktest = new WgaStatus(_Lecktest);
        public static readonly WgaStatus HcResidueTest = new WgaStatus(_HcResidueTest);
        public static readonly WgaStatus MeasuringRpmTemp = new WgaStatus(_MeasuringRpmTemp);
        public static readonly WgaStatus SpanGas = new WgaStatus(_SpanGas);
        public static readonly WgaStatus Freezed = new WgaStatus(_Freezed);
    }
}
