using System;

namespace basic.communication {
    public abstract class SerialPortProvider {

        /// <summary>
        /// These are bit flags that can be combined, for example SERIAL|USB = 0x06. PORT_TYPE_ALL
        /// sets every bit except the sign bit.
        /// </summary>
        public const int PORT_TYPE_SERIAL = 0x02;
        public const int PORT_TYPE_USB = 0x04;
        public const int PORT_TYPE_BT = 0x08;
        public const int PORT_TYPE_VIRTUAL = 0x10;
        public const int PORT_TYPE_TCP = 0x20;
        public const int PORT_TYPE_ALL = 0x7FFFFFFF;

        public abstract bool isDebugLoggingOn();

        public abstract void setDebugLoggingOn(bool debugLoggingOn);

        public abstract bool isDataLoggingOn();

        public abstract void setDataLoggingOn(bool dataLoggingOn);


        /**
         * Sets Portnumber
         * 
         * @param port_name
         *            portname
         */
        public abstract void setPortName(String name);

        /**
         * gets Portnumber
         * 
         * @return
         */
        public abstract String getPortName();

        /**
         * Gets the Baudrate of the ComPort born by this Class
         * 
         * @return
         */
        public abstract int getBaudRate();

        /**
         * Sets the baudrate of the ComPort born by this Class
         * 
         * @param baudrate
         *            baudrate
         */
        public abstract void setBaudRate(int baud_rate);

        /**
         * 
         * @return
         */
        public abstract String[] getPortData();

        public abstract int getPortType();


        /// <summary>
        /// Creates a new driver instance each time it is called.
        /// </summary>
        public abstract SerialCommunicationDriver getDriver();

        public abstract Type getDriverClass();

        /**
         * returns the last created driver instance from this port.
         * 
         * Warning: no test is implemented for existence of this driver, so if you are using this function,
         * check the driver for != null - otherwise you will get a NullPointer Exception
         * 
         * @return
         */
        public abstract SerialCommunicationDriver getLastCreatedDriver();

    }
}
