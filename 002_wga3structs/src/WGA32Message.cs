/*
 * Builds a request on channel CHA_WGA32 from a command id plus an optional word or byte payload,
 * or parses an answer from a box stream, and can render either kind as log text. The isAnswer flag
 * set by each constructor decides how the command is read and which slice of data gets logged.
 */
using System.Text;
using wga3.structs.enums;

namespace wga3.structs
{
	/// <summary>
	/// Request or answer message with a 300-byte buffer. Requests are built with channel CHA_WGA32
	/// and the command id. Answers are parsed from the box stream.
	/// </summary>
	public class WGA32Message : DTBMessage
	{
		/// <summary>
		/// False for requests and for the parameterless constructor; true only after parsing from a
		/// box stream.
		/// </summary>
		private bool isAnswer;

		public WGA32Message(WgaCommand command) : base(DTB_DEFAULT_MESSAGE_SIZE)
		{
			initRequest(CHA_WGA32, command.id);
			isAnswer = false;
		}

		public WGA32Message(WgaCommand command, int wordParam1) : base(DTB_DEFAULT_MESSAGE_SIZE)
		{
			initRequest(CHA_WGA32, command.id);
			appendWord(wordParam1);
			isAnswer = false;
		}

		public WGA32Message(WgaCommand command, byte[] data) : base(DTB_DEFAULT_MESSAGE_SIZE)
		{
			initRequest(CHA_WGA32, command.id);
			appendBytes(data);
			isAnswer = false;
		}

		public WGA32Message(byte[] data) : base(DTB_DEFAULT_MESSAGE_SIZE)
		{
			readFromBoxStream(data);
			isAnswer = true;
		}

		public WGA32Message() : base(DTB_DEFAULT_MESSAGE_SIZE)
		{
		}

		public byte[] getAnswerData()
		{
			// Answer data starts two bytes into the data area.
			return getData(2);
		}

		// only for logging
		public string createLogData()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("channel: " + getChannel() + "\r\n");
			sb.Append("command: " + getCommand(isAnswer) + "\r\n");
			byte[] data;
			if (isAnswer)
			{
				data = getAnswerData();
			}
			else
			{
				data = getData();
			}
			sb.Append("data[" + data.Length + "]:");
			for (int idx = 0; idx < data.Length; idx++)
			{
				sb.Append(" " + data[idx]);
			}
			sb.Append("\r\n");
			sb.Append("ascii:");
			for (int idx = 0; idx < data.Length; idx++)
			{
				char c = (char)(data[idx] & 0xFF);
				// Bytes below 0x20 are written as their decimal value in brackets, so a byte 10
				// appears as " [10]".
				if (c >= ' ')
				{
					sb.Append(" " + c);
				}
				else
				{
					sb.Append(" [" + (data[idx] & 0xFF) + "]");
				}
			}
			sb.Append("\r\n");
			return sb.ToString();
		}
	}
}
