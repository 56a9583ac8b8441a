/*
 * Exception for serial port failures that carries a numeric id alongside the message. The ERR_
 * constants define codes 80001 to 80009, but the constructors accept any int. Callers read the
 * code with getID, and getLocalizedMessage returns Message unchanged.
 */
using System;


namespace basic.communication
{
    public class SerialCommunicationException : Exception
    {

        public const int ERR_OPENING_COM_PORT = 80001;
        public const int ERR_CLOSING_COM_PORT = 80002;
        public const int ERR_AVAILABLE_COM_PORT = 80003;
        public const int ERR_WRITING_COM_PORT = 80004;
        public const int ERR_READING_COM_PORT = 80005;

        public const int ERR_TIMEOUT_COM_PORT = 80006;

        public const int ERR_INVALID_STATE = 80007;
        public const int ERR_INVALID_PARAMETER = 80008;

        public const int ERR_INTERNAL = 80009;



        /// <summary>
        /// Set only by the constructors and never changed afterwards.
        /// </summary>
        private int id;


        public SerialCommunicationException(int id, String message)
            :base(message) {
            this.id = id;
        }

        public SerialCommunicationException(int id, String message, Exception cause)
            :base(message, cause) {
            this.id = id;
        }



        public int getID() {
            return id;
        }

        public String getLocalizedMessage() {
            return this.Message;
        }
    }

}
