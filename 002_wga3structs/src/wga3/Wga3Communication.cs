using System;

using wga3.structs;
using wga3.structs.values;
using compatibility;
using logger;
using basic.communication;


namespace wga3
{
	/// <summary>
	/// Contains all functions to establish a connection between the device and the box via serial.
	/// </summary>
	public class Wga3Communication
	{
		private TelriNoLogger log=new TelriNoLogger(ModuleEnum.DeviceWGA, typeof(Wga3Communication));
		
		/// <summary>
		/// Interminds receive loop
		/// </summary>
		public bool cancel_receive=false;
		
		/// <summary>
		/// Timeouts are in milliseconds. The extended value applies only to the wait for the first
		/// header bytes.
		/// </summary>
		public const int WGA_DTB_DEFAULT_TIMEOUT_READ=2000;
		public const int WGA_DTB_EXTENDED_TIMEOUT_READ=5000;
		/// <summary>
		/// After the header arrives, the rest of the frame must follow within this shorter time.
		/// </summary>
		public const int WGA_DTB_DEFAULT_TIMEOUT_CONTINUE_READ=500;
		
		/// <summary>
		/// Communication type: no connection
		/// </summary>
		public const int COMMUNICATION_Closed=0;
		/// <summary>
		/// Communication type: serial connection
		/// </summary>
		public const int COMMUNICATION_Serial=1;
		
		/*Com-Port Informationen*/
		protected int comPort;
		protected int baudRate;
		
		/// <summary>
		/// Communication Type (ether closed, serial)
		/// </summary>
		protected int communicationType=COMMUNICATION_Closed;
		
		
		/// <summary>
		/// User want log communication
		/// </summary>
		protected bool debugOn=false;
		
		/// <summary>
		/// ComPort
		/// </summary>
		protected SerialCommunicationDriver serial_port=null;
		
		/// <summary>
		/// Informs the GUI about errors and States of the WGA device.
		/// </summary>
		protected WgaHardwareCallbackInterface callback = null;
				
		/// <summary>
		/// forceCloseWga3 calls this object without checking for null, so it must be set before a
		/// forced close.
		/// </summary>
		public Wga3ErrorsAndWarnings err=null;
		
		public Wga3Communication()
		{
		}
		/*Callback-Methoden*/
		public void  updateState(WgaStatus status, int[] errors, int[] warnings)
		{
			if (callback != null)
				callback.updateState(status, errors, warnings);
		}
		
		/*Communication*/
		/// <summary>
		/// Returns the communication type: COMMUNICATION_Closed or COMMUNICATION_Serial.
		/// </summary>
		/// <returns>int type of the communication</returns>

		public int getCommunicationType()
		{
			// The lock gives other threads a consistent reading of the connection state.
			lock (this)
			{
				return communicationType;
			}
		}

		public void setDebugCommunicationLog(bool logCommunication)
		{
			debugOn = logCommunication;
		}
		
		public bool getDebugCommunicationLog()
		{
			return debugOn;
		}

        /// <summary>
        /// Cleares the buffer.
        /// </summary>
        protected void commFlushInBuffer()
		{
			// Read errors while draining are ignored, because the aim is only to discard stale
			// input.
			switch (communicationType)
			{
				case COMMUNICATION_Serial:
					try
					{
						while (serial_port.available(100))
						{
							serial_port.read(100);
						}
					}
					catch (SerialCommunicationException)
					{
					}
					break;
				default:
					break;
			}
		}
		
		
		private void  commClosePort()
		{
            try
            {
                switch (communicationType)
                {
                    case COMMUNICATION_Serial:
                        serial_port.closeComPort();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // The state is marked closed even when closing fails, so a later open is not
                // blocked by a port that is half closed.
                communicationType = COMMUNICATION_Closed;
                String msg = e.GetType().Name + ' ' + e.Message;
                throw new WgaException(WgaException.ERR_CLOSING_COM_PORT, "Close Error: " + msg);
            }
			communicationType=COMMUNICATION_Closed;
		}
		
        /// <summary>
		/// Errorsituation: schließt baswerseitig COM-Verbindung
		/// </summary>
		/// <param name="clear_errors">Defines wether errors shall be cleared.</param>
        public void forceCloseWga3( bool clear_errors)
		{
			log.function(LogLevel.Development,"forceCloseWga3" ,"starting");
			try
			{
				switch (communicationType)
				{
					case COMMUNICATION_Serial:
					{
						serial_port.closeComPort();
						log.function(LogLevel.Development,"forceCloseWga3" ,"serial comm closed successfully");
						break;
					}
					default:
					{
						log.function(LogLevel.User,"forceCloseWga3", "ERROR ! communicationType unknown");
						break;
					}
				}
			}
			catch
			{               
			}
			finally
			{
				communicationType=COMMUNICATION_Closed;
				err.setToUnconnectedState(clear_errors,false);
			}
		}
		

		/// <summary>
		/// Initializes a serial communication with the box.
		/// </summary>
		/// <param name="port_info">The SerialPortProvider which represents the comport with all necessary parameters.</param>
		/// <exception cref ="SerialCommunicationException">A Com-port communication error occurred</exception>
		public void  openWga3_Serial(SerialPortProvider port_info)
		{
			lock (this)
			{
				// Opening twice is rejected. The caller must close first.
				if (communicationType != COMMUNICATION_Closed)
				{
					log.function(LogLevel.Development,"openWga3_Serial" ,"throwing ERR_WGA3_IS_OPEN");
					throw new WgaException(WgaException.ERR_WGA3_IS_OPEN, "WGA3 is open!");
				}
				
				try
				{
					// The driver is created only once and kept for later opens. The logging
					// properties are therefore read only on the first open.
					if (null==serial_port)
					{
						log.function(LogLevel.Development,"openWga3_Serial" ,"calling getDriver");
						serial_port=port_info.getDriver();

						if (serial_port.supportsSupervisingFunctions())
						{
							String p1=JSystem.getProperty("wga3_extended_logging_communication", null);
							String p2=JSystem.getProperty("wga3_extended_logging_data", null);
							if (p1!=null)
								serial_port.setDebugLoggingOn("true".Equals(p1.ToLower()));
							if (p2!=null)
								serial_port.setDataLoggingOn("true".Equals(p2.ToLower()));
						}
						
						
						log.function(LogLevel.User,"openWga3_Serial", "successful getDriver name="+serial_port.GetType().Name);
					}
					// This overrides the data-logging setting taken from the property above.
					serial_port.setDataLoggingOn(true);
					serial_port.openComPort(port_info, SerialCommunicationDriver.PARITY_NONE, SerialCommunicationDriver.DATABITS_8, SerialCommunicationDriver.STOPBITS_1, SerialCommunicationDriver.FLOWCONTROL_NONE, 1000);
					log.function(LogLevel.User, "openWga3_Serial", "successful openComPort");
				}
				catch (SerialCommunicationException ex)
				{
					log.function(LogLevel.User, "openWga3_Serial", "exception while initialising com-port "+ex.Message);
					//Closing the connection to ensure that access to serial_port is not given anymore.
					try
					{
						serial_port.closeComPort();
					}
					catch (Exception ex2)
					{
						log.function(LogLevel.User, "openWga3_Serial", "exception while closing com-port "+ex2.Message);
					}
					communicationType=COMMUNICATION_Closed;
					throw new WgaException(WgaException.ERR_OPENING_COM_PORT, "open failed");
				}
				// The state becomes serial only after the port opened without an exception.
				communicationType=COMMUNICATION_Serial;
			}
		}
		

		/// <summary>
		/// Closes a connection with the wga3.
		/// </summary>
		public void  closeWga3()
		{
			lock (this)
			{
				if (communicationType != COMMUNICATION_Closed)
				{
					commClosePort();
				}
			}
		}

		/// <summary>
		/// Executes the given command on the box and returns the answer messages.
		/// </summary>
		/// <param name="command">The request message.</param>
		/// <returns >Returns a WGA32Message which contains the message sent by the box.</returns>
		
		public WGA32Message  communicateWithBox(WGA32Message command)
		{
			return communicateWithBox(command, false);
		}
		
		/// <summary>
		/// Executes the given command on the box and returns the answer messages.
		/// </summary>
		/// <param name="command">The request message.</param>
		/// <param name="extended_timeout">true to extend the timeout.</param>
		/// <returns >Returns a WGA32Message which contains the message sent by the box</returns>
		

		public WGA32Message  communicateWithBox(WGA32Message command, bool extended_timeout)
		{
			// The lock covers the whole request and answer, so two threads cannot interleave
			// frames on the port.
			lock (this)
			{
				byte[] snddata=command.writeToBoxStream();
				if (debugOn)
				{
					log.data(LogLevel.Development,"PC Request" ,command.createLogData());
				}
 				byte[] rcvdata = null;
				switch (communicationType)
				{
					case COMMUNICATION_Serial:
						rcvdata=communicateWithBox_Serial(snddata, extended_timeout);
						break;
					
					default:
						throw new WgaException(WgaException.ERR_WGA3_IS_NOT_OPEN, "WGA3 is not open!");
				}
				WGA32Message answer = new WGA32Message(rcvdata);
	            if (debugOn)
				{
					log.data(LogLevel.Development,"WGA Answer" ,answer.createLogData());
				}

				return answer;
			}
		}
		private void  clearInputBuffer()
		{
			while(serial_port.available(1))
			{
				serial_port.read(1);
			}
		}
		
		private byte[]  communicateWithBox_Serial(byte[] request, bool extended_timeout)
		{
			byte[] result = null;
			try
			{
				// Stale bytes are dropped before sending, so an old answer is not taken as the
				// reply to this request.
				clearInputBuffer();
				serial_port.write(request, WGA_DTB_DEFAULT_TIMEOUT_READ);
				long t1 = JSystem.currentTimeMillis();
				byte[] header_bytes=serial_port.read(4, (extended_timeout ? WGA_DTB_EXTENDED_TIMEOUT_READ : WGA_DTB_DEFAULT_TIMEOUT_READ));
				long t2 = JSystem.currentTimeMillis();
				long t_diff = t2-t1;

				// A slow first reply is only logged. It fails only once the read timeout is
				// reached.
				if (t_diff > 500)
				{
					log.info(LogLevel.User, "communicateWithBox_Serial", "####WAIT_FOR_ANSWER_LATE#### time="+t_diff);
				}
               
                if (header_bytes.Length != 4)
                {
                    throw new WgaException(WgaException.ERR_DATA_NOT_CONSISTENT, "Did not receive 4 header bytes");
                }
                if (header_bytes[0] != DTBMessage.STX_BYTE)
                {
                    throw new WgaException(WgaException.ERR_DATA_NOT_CONSISTENT, "Leading STX (chr 2) not found in data block");
                }
                
                
				
				// Header bytes 2 and 3 give the length, high byte first. For example, 0x00 and
				// 0x03 give 3, and with the 5 extra bytes the frame is 8 bytes long.
				int blocklen = header_bytes[2] * 256 + header_bytes[3];
				if (blocklen < 1)
				{
					throw new WgaException(WgaException.ERR_DATA_NOT_CONSISTENT, "Invalid value for data length");
				}
				//0x02, C5-HB, C5-LB, PC-Error-HB, PC-Error-LB [,data ],BCC-HB, BCC-LB
				blocklen += 5;
				result = new byte[blocklen];
				int b;
				for (b=0;b<4;b++)
				{
					result[b]=header_bytes[b];
				}
				// The 4 header bytes are already read, so only the remaining bytes are requested.
				int bytes_left=blocklen-4;
				byte[] rest = serial_port.read(bytes_left, WGA_DTB_DEFAULT_TIMEOUT_CONTINUE_READ);
				if (rest.Length != bytes_left)
				{
					throw new WgaException(WgaException.ERR_SERIAL_COMMUNICATION, "Communication error: Timeout during protocol data bytes");
				}
				Array.Copy(rest, 0, result, 4, bytes_left);
                

			}
			catch (SerialCommunicationException ex)
			{
				throw new WgaException(WgaException.ERR_SERIAL_COMMUNICATION, "Communication error: "+ex.getLocalizedMessage());
			}
			return result;
		}

		/// <summary>
		/// Gets all bytes in the read buffer by reading the wga3 by serial communication.
		/// </summary>
		/// <param name="timeout">Timeout time for waiting for response.</param>
		/// <exception  cref ="WgaException.ERR_WGA3_IS_NOT_OPEN">The communication with the WGA3 wasn't even open.</exception>
		/// <exception  cref ="WgaException.ERR_SERIAL_COMMUNICATION">A communication error occured while reading.</exception>
		/// <returns>Returns a Byte-Array with all bytes in the read buffer.</returns>
		
		protected byte[]  readAvailableBytes(int timeout)
		{
			byte[] result;
			lock (this)
			{
				switch (communicationType)
				{

					case COMMUNICATION_Serial:
						try
						{
							// Reads up to 1000 bytes and waits at most timeout ms.
							result=serial_port.read(1000, timeout);
						}
						catch (SerialCommunicationException ex)
						{
							throw new WgaException(WgaException.ERR_SERIAL_COMMUNICATION, "Communication error: "+ex.getLocalizedMessage());
						}
						break;
					default:
						throw new WgaException(WgaException.ERR_WGA3_IS_NOT_OPEN, "WGA3 is not open!");
				}
			}
			return result;
		}

	}
}
