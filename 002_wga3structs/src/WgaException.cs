/*
 * Defines an exception that carries an integer error code next to its message, a set of code
 * constants, and a factory that turns a numeric error from PCComm into readable text. The factory
 * builds a message prefix from an optional context, then looks the number up in PCCommErrorValues
 * to add its mnemonic, id and description, or only the bare number if the lookup finds nothing.
 */
using System;
using System.Linq;
using System.Text;
using wga3.structs.enums;

namespace wga3.structs
{
    public class WgaException : Exception
    {

        public static readonly int ERR_OPENING_COM_PORT = 1;
        public static readonly int ERR_CLOSING_COM_PORT = 2;
        public static readonly int ERR_WGA3_IS_OPEN = 3;
        public static readonly int ERR_DATA_NOT_CONSISTENT = 4;
        public static readonly int ERR_SERIAL_COMMUNICATION = 5;
        public static readonly int ERR_SERIAL_TIMEOUT = 6;
        public static readonly int ERR_INVALID_PARAMETER = 7;
        public static readonly int ERR_INVALID_ANSWER = 8;
        public static readonly int ERR_OPENING_USB_PORT = 9;
        public static readonly int ERR_WGA3_IS_NOT_OPEN = 10; // USB Port not open
        public static readonly int ERR_INVALID_DATA_LENGTH = 11;
        public static readonly int ERR_INVALID_OBJECT_STATE = 12;
        public static readonly int ERR_InvalidState = 9000;
        public static readonly int ERR_InvalidParam = 9001;
        public static readonly int ERR_MeasuringLoopDead = 9002; // send calling Close
        public static readonly int ERR_UserBreak = 9003;
        public static readonly int ERR_Timeout = 9999;

        /// <summary>
        /// Set only by the constructor and returned unchanged by getErrCode.
        /// </summary>
        private int errCode = 0;

        public WgaException(int errCode, String errText)
            : base(errText)
        {
            this.errCode = errCode;
        }

        public int getErrCode()
        {
            return errCode;
        }

        /// <summary>
        /// Returns the errText given to the constructor, through the base Message.
        /// </summary>
        public string getLocalizedMessage()
        {
            return this.Message;
        }



        /**
		 * Creates a WgaException from an error code given by PCComm
		 *
		 * @param context something that briefly describes the operation
		 *   causing the error
		 * @param pccomm_err the error as specified by the PCComm component
		 */
        public static WgaException createForPcCommError(String context, int pccomm_err)
        {
            StringBuilder sb = new StringBuilder();

            // With context "open port" the prefix is "WGA error code for open port: ". A null
            // context gives "WGA error code: ".
            if (context != null)
            {
                sb.Append("WGA error code for ");
                sb.Append(context);
                sb.Append(": ");
            }
            else
            {
                sb.Append("WGA error code: ");
            }

            PCCommErrorValues pccomm = PCCommErrorValues.getItemForId(pccomm_err);

            // A null result means the number is not in the table, so only the raw number is
            // appended.
            if (pccomm != null)
            {
                sb.Append(pccomm.mnemonic);
                sb.Append(" (");
                sb.Append(pccomm.id);
                sb.Append(") ");
                sb.Append(pccomm.description);
            }
            else
            {
                sb.Append(pccomm_err);
            }

            // The raw pccomm_err becomes the exception's code, whether or not the lookup
            // succeeded.
            WgaException ret = new WgaException(pccomm_err, sb.ToString());

            return ret;
        }

    }



}
