namespace basic.communication
{
    /**
     * Interface that specifies the standard communication drivers
     * 
     * Use SerialCommunicationDriverFactory to generate Instances of this interface from given
     * COMPortInfo
     * 
     *  @see SerialPortProvider
     *  @see SerialCommunicationDriverFactory
     */
    public abstract class SerialCommunicationDriver
    {

        // Parity
        public static int PARITY_NONE = 1;
        /// <summary>
        /// Parity codes start at 1, so 0 is not a valid parity.
        /// </summary>
        public static int PARITY_EVEN = 2;
        public static int PARITY_ODD = 3;

        // Databits
        public static int DATABITS_1 = 1;
        public static int DATABITS_2 = 2;
        public static int DATABITS_3 = 3;
        public static int DATABITS_4 = 4;
        public static int DATABITS_5 = 5;
        public static int DATABITS_6 = 6;
        public static int DATABITS_7 = 7;
        public static int DATABITS_8 = 8;

        // Stopbits
        public static int STOPBITS_0 = 0;
        public static int STOPBITS_1 = 1;
        /// <summary>
        /// STOPBITS_1_5 is 3 and not 1.5, and it comes after STOPBITS_2 = 2.
        /// </summary>
        public static int STOPBITS_1_5 = 3;
        public static int STOPBITS_2 = 2;

        // Flowcontrol
        public static int FLOWCONTROL_NONE = 0;
        public static int FLOWCONTROL_HARDWARE = 1;
        public static int FLOWCONTROL_XON_XOFF = 2;
        public static int FLOWCONTROL_CTS_RTS = 3;
        public static int FLOWCONTROL_DSR_DTR = 4;


        /// <summary>
        /// Opens using the provider's own settings.
        /// </summary>
        public abstract void openComPort(SerialPortProvider port, int timeout);

        public abstract void openComPort(SerialPortInfo port, int parity, int data_bits, int stop_bits, int flow_control, int timeout);

        public abstract void openComPort(SerialPortProvider port, int parity, int data_bits, int stop_bits, int flow_control, int timeout);

        /**
         * Close COM Port
         */
        public abstract void closeComPort();

        /// <summary>
        /// Timeouts are in milliseconds, following the millisecond times used elsewhere in this
        /// interface.
        /// </summary>
        public abstract void write(byte[] data, int timeout);

        public abstract bool available(int timeout);

        public abstract int read(int timeout);

        /// <summary>
        /// Reads up to maxBytes, bounded by maxTime.
        /// </summary>
        public abstract byte[] read(int maxBytes, long maxTime);

        /// <summary>
        /// port_type is a bit mask of the PORT_TYPE_* flags in SerialPortProvider.
        /// </summary>
        public abstract SerialPortProvider[] enumSerialPorts(int port_type);


        /**
         * check if debugging information is to be logged...
         * 
         * @return
         */
        public abstract bool isDebugLoggingOn();

        public abstract void setDebugLoggingOn(bool debugLoggingOn);

        public abstract bool isDataLoggingOn();

        public abstract void setDataLoggingOn(bool dataLoggingOn);

        public abstract bool supportsSupervisingFunctions();

        public abstract void resetSupervisorData();

        /**
         * returns the system time of the last time openCOM(...) was called
         * 
         * @return
         */
        public abstract long getLastOpenTime();

        /**
         * returns the system time of the last time closeCOM(...) was called
         * 
         * @return
         */
        public abstract long getLastCloseTime();

        /// <summary>
        /// Times follow JSystem.currentTimeMillis, meaning milliseconds counted from local midnight
        /// of 1970-01-01.
        /// </summary>
        public abstract long getLastReadTime();

        public abstract long getLastWriteTime();

        /**
         * Checks if port is opened
         * 
         * @return
         */
        public abstract bool isOpen();

        /**
         * Check if communication activity happened during the last _timespan_ [ms], measured from the actual time.
         * 
         * Write / Read Success has to be set via check_write / check_read settings.
         * 
         * if no write / read access happens, the last active timestamp is assumed to be the last port open timestamp.
         * The write / read activity checks of this function will return true if
         *    _last write access_ during timespan <=  _currenttime_ - _timespan_
         *    _last read access_  during timespan <=  _currenttime_ - _timespan_
         *    
         * @param check_write
         *              specifies if the last write access time is to be checked
         * @param check_read
         *              specifies if the last read access time is to be checked
         * @param timespan
         *              the timeout that is to be checked [ms]
         * @return
         */
        public abstract bool hasActiveCommunication(bool check_write, bool check_read, int timespan);

        /**
         * Return the Supervised thread info for the last port open call.
         * 
         * @return
         */
        public abstract SupervisedThreadInfo getLastOpenerThreadInfo();

        public abstract int getInstanceHandle();

        public abstract long getConnectionHandle();
    }
}
