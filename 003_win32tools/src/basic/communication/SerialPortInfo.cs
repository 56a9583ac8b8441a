/*
 * Concrete SerialPortProvider that describes one port by type, name, opaque string data, baud rate
 * and a driver Type, plus optional logging flags. getDriver builds a new driver instance from that
 * Type by reflection, passes on any logging flags that were set, and remembers the instance as the
 * last created driver. toSerializedString and fromSerializedString convert a port to and from a
 * line-based TYPE/NAME/DATA/BAUD/DRIVER text. Name and data elements are escaped to letters,
 * digits and numeric character references, so a newline inside them cannot break the line format.
 */
using compatibility;
using System;
using System.Reflection;
using System.Text;

namespace basic.communication {

    /**
     * Provides Basic COM Port Information
     */
    public class SerialPortInfo : SerialPortProvider {

        private const long serialVersionUID = 3L;

        public const int COM_SETUP_NORMAL = 0;

        public const int COM_SETUP_CDP_PLUS = 1;

        public const int COM_SETUP_CDP_PLUS_BOOTLOADER = 2;




        private int port_type;

        private String port_name;

        private String[] port_data;

        /// <summary>
        /// 38400 applies when the constructor without a baud rate is used.
        /// </summary>
        private int baud_rate = 38400;

        /// <summary>
        /// getDriver needs a public parameterless constructor on this type. It may be null, for
        /// example when a serialized driver name could not be resolved.
        /// </summary>
        private Type driver = null;

        public int comSetup = COM_SETUP_NORMAL;



        // COM_instances
        protected SerialCommunicationDriver last_created_driver = null;


        // debugLoggingOn
        private bool? debugLoggingOn = null;

        // dataLoggingOn
        private bool? dataLoggingOn = null;

        /**
         * Constructor
         * 
         * @param port_type
         *            Type of port, i.e. TCP, SERIAL, USB, IRDA, BT
         * @param port_name
         *            Name (Address) of Port
         * @param port_data
         *            internal Port Data
         * @param driver
         *            driver to be born
         */
        public SerialPortInfo(int port_type, String port_name, String[] port_data, Type driver) {

            this.port_type = port_type;
            this.port_name = port_name;
            this.port_data = port_data;
            this.driver = driver;
        }


        public SerialPortInfo(int port_type, String port_name, int baud_rate, String[] port_data, Type driver) {

            this.port_type = port_type;
            this.port_name = port_name;
            this.port_data = port_data;
            this.baud_rate = baud_rate;
            this.driver = driver;
        }

        /// <summary>
        /// Only the runtime type of the passed instance is kept, not the instance itself. A null
        /// driver leaves the type null.
        /// </summary>
        public SerialPortInfo(int port_type, String port_name, int baud_rate, String[] port_data, SerialCommunicationDriver driver) {

            this.port_type = port_type;
            this.port_name = port_name;
            this.port_data = port_data;
            this.baud_rate = baud_rate;

            if (driver != null) {
                this.driver = driver.GetType();
            }
        }


        public override bool isDebugLoggingOn() {
            // Null means never set, which reads as off. getDriver uses that null to leave the
            // driver's own default unchanged.
            return (debugLoggingOn != null && debugLoggingOn == true);
        }

        public override void setDebugLoggingOn(bool debugLoggingOn) {
            this.debugLoggingOn = debugLoggingOn;
        }


        public override bool isDataLoggingOn() {
            return (dataLoggingOn != null && dataLoggingOn == true);
        }

        public override void setDataLoggingOn(bool dataLoggingOn) {
            this.dataLoggingOn = dataLoggingOn;
        }

        public override void setPortName(String name) {
            this.port_name = name;
        }

        /**
         * gets Portnumber
         * 
         * @return
         */
        public override String getPortName() {
            return this.port_name;
        }

        /**
         * Gets the Baudrate of the ComPort born by this Class
         * 
         * @return
         */
        public override int getBaudRate() {
            return this.baud_rate;
        }

        /**
         * Sets the baudrate of the ComPort born by this Class
         * 
         * @param baudrate
         *            baudrate
         */
        public override void setBaudRate(int baud_rate) {
            this.baud_rate = baud_rate;
        }

        /**
         * 
         * @return
         */
        public override String[] getPortData() {
            return this.port_data;
        }

        public override int getPortType() {
            return this.port_type;
        }


        public override SerialCommunicationDriver getDriver() {

            try {

                // An empty type array selects the public parameterless constructor. If there is
                // none, cons is null and the Invoke throws; a null driver Type fails the same way.
                // Both cases end in the catch and a null return.
                ConstructorInfo cons = this.driver.GetConstructor(new Type[0]);
                SerialCommunicationDriver result_driver = (SerialCommunicationDriver) cons.Invoke(new object[0]);

                // Only flags that were set explicitly are passed on to the new driver.
                if (this.debugLoggingOn != null) {
                    result_driver.setDebugLoggingOn(this.debugLoggingOn.Value);
                }
                if (this.dataLoggingOn != null) {
                    result_driver.setDataLoggingOn(this.dataLoggingOn.Value);
                }

                // Each call creates a new instance and replaces the remembered one.
                last_created_driver = result_driver;

                return result_driver;

            } catch (Exception exc) {
                System.Console.WriteLine(exc.Message);
                System.Console.WriteLine(exc.StackTrace);
                return null;
            }
        }


        /// <summary>
        /// Example for a serial port named COM1 with no data: the lines TYPE:2, NAME:COM1,
        /// BAUD:38400 and DRIVER followed by the driver's assembly-qualified name. The DATA line
        /// carries the element count and is left out when data is null.
        /// </summary>
        private static String processSerialize(SerialPortProvider port) {

            StringBuilder sb = new StringBuilder();
            

            sb.Append("TYPE:");
            sb.Append(port.getPortType());
            sb.Append("\n");
            sb.Append("NAME:");
            sb.Append(SerialPortInfo.convertToXMLString(port.getPortName()));
            sb.Append("\n");

            String[] data = port.getPortData();
            if (data != null) {
                sb.Append("DATA:");
                sb.Append(data.Length);
                sb.Append("\n");

                for (int i = 0; i < data.Length; i++) {
                    sb.Append("DATA_ELEMENT:");
                    sb.Append(SerialPortInfo.convertToXMLString(data[i]));
                    sb.Append("\n");
                }
            }


            sb.Append("BAUD:");
            sb.Append(port.getBaudRate());
            sb.Append("\n");

            sb.Append("DRIVER:");
            // The assembly-qualified name lets Type.GetType in fromSerializedString load the
            // driver from its assembly.
            sb.Append(port.getDriverClass().AssemblyQualifiedName);
            sb.Append("\n");

            return sb.ToString();
        }


        public static String toSerializedString(SerialPortProvider port) {
            return SerialPortInfo.processSerialize(port);
        }

        public static String toSerializedString(SerialPortInfo port) {
            return SerialPortInfo.processSerialize(port);
        }

        /// <summary>
        /// Lines are matched by prefix in any order, and unknown lines are ignored. Fields that are
        /// missing stay 0 or null. Any parse failure prints the message and returns null.
        /// </summary>
        public static SerialPortInfo fromSerializedString(String str) {
            int port_type = 0;
            String port_name = null;
            String[] port_data = null;
            int baud_rate = 0;
            Type driver = null;

            try {
                int count = 0;
                String[] lines = str.Split('\n');
                foreach (String line in lines) {
                    if (line.StartsWith("TYPE:")) {
                        port_type = int.Parse(line.Substring(5));
                    } else if (line.StartsWith("NAME:")) {
                        port_name = line.Substring(5);
                    } else if (line.StartsWith("DATA:")) {
                        // Allocates the array and resets the element index, so DATA_ELEMENT lines
                        // before this line are dropped.
                        port_data = new String[int.Parse(line.Substring(5))];
                        count = 0;
                    } else if (line.StartsWith("DATA_ELEMENT:")) {
                        if (port_data != null) {
                            // Elements fill the array in order. More elements than the declared
                            // count throw, which ends in a null return.
                            port_data[count++] = SerialPortInfo.convertXMLtoString(line.Substring(13));
                        }
                    } else if (line.StartsWith("BAUD:")) {
                        baud_rate = int.Parse(line.Substring(5));
                    } else if (line.StartsWith("DRIVER:")) {
                        // The type is resolved from its name and accepted only if it is a
                        // SerialCommunicationDriver. Otherwise, or if it cannot be resolved,
                        // driver stays null.
                        Type found_driver = System.Type.GetType(line.Substring(7));

                        if (typeof(SerialCommunicationDriver).IsAssignableFrom(found_driver)) {
                            driver = found_driver;
                        }
                    }
                }

                // NAME was kept escaped while parsing and is decoded once here.
                return new SerialPortInfo(port_type, SerialPortInfo.convertXMLtoString(port_name), baud_rate, port_data, driver);
            } catch (Exception exc) {
                System.Console.WriteLine(exc.Message);
                return null;
            }
        }


        /**
         * Making Data XML Conforming
         */
        private static String convertToXMLString(String inString) {
            // Null passes through. ASCII letters and digits are copied, and every other char
            // becomes &#code; with its decimal UTF-16 value; for example "COM 1" becomes
            // "COM&#32;1".
            if (inString == null) return null;

            StringBuilder outString = new StringBuilder(inString.Length * 2);
            char[] inputChars = inString.ToCharArray();

            for (int i = 0; i < inString.Length; i++) {
                char ch = inputChars[i];

                // An existing reference such as "&#38;" is copied unchanged up to and including
                // its semicolon instead of being escaped again. i += j lands on the semicolon, and
                // the loop's i++ then moves past it.
                if (ch == '&') {
                    if (i < inString.Length - 2) {
                        if (inputChars[i + 1] == '#') {
                            if ("0123456789".IndexOf(inputChars[i + 2]) != -1) {
                                outString.Append("&#");
                                int j;
                                for (j = 2; ; j++) {
                                    char c = inputChars[i + j];
                                    outString.Append(c);
                                    if (c == ';') {
                                        break;
                                    }
                                }
                                i += j;
                                continue;
                            }
                        }
                    }
                }

                if ((ch >= '0' && ch <= '9')) {
                    outString.Append(ch);
                    continue;
                }
                if (ch >= 'A' && ch <= 'Z') {
                    outString.Append(ch);
                    continue;
                }
                if (ch >= 'a' && ch <= 'z') {
                    outString.Append(ch);
                    continue;
                }

                outString.Append("&#");
                outString.Append((int)ch);
                outString.Append(";");

            }

            return outString.ToString();
        }

        /// <summary>
        /// Reverses convertToXMLString: each &amp;#n; becomes the char with code n, and the text
        /// between references is copied. For example "COM&amp;#32;1" becomes "COM 1". A number that
        /// fails to parse becomes char 0 through getInt.
        /// </summary>
        private static String convertXMLtoString(String inString) {
            String returnStr = "";
            while (inString.Length > 0) {
                int pos = inString.IndexOf("&#");
                if (pos != -1) {
                    returnStr += inString.Substring(0, pos);

                    int end = inString.IndexOf(";", pos);
                    String t = inString.Substring(pos + 2, end - (pos + 2));
                    returnStr += (char)getInt(t);

                    inString = inString.Substring(end + 1);
                } else {
                    returnStr += inString;
                    inString = "";
                }
            }

            return returnStr;
        }

        /// <summary>
        /// Returns 0 for null or unparsable input instead of throwing. Surrounding whitespace is
        /// trimmed first.
        /// </summary>
        private static int getInt(String value) {
            if (value == null) {
                return 0;
            }
            try {
                return int.Parse(value.Trim());
            } catch (Exception exc) {
                System.Console.WriteLine(exc.Message);
                return 0;
            }
        }


        public override Type getDriverClass() {
            return this.driver;
        }

        /// <summary>
        /// Null until getDriver has succeeded at least once.
        /// </summary>
        public override SerialCommunicationDriver getLastCreatedDriver() {
            return last_created_driver;
        }
    }
}
