using System.Runtime.CompilerServices;

namespace logger
{

public class TelriNoLogger
{
    /// <summary>
    /// This returns the fixed version number held by the class.
    /// </summary>
    public static int getLogVersion()
    {
        return log_version;
    }

    /**
    *****************************************************************
    * Write the supplied log line to the log file (if one has been
    * supplied). This is the preferred method of logging since all
    * writes are synchronized.
    *
    * @param log_line The text to write to the log file.
    *
    *****************************************************************
    */
    private static void writeLine(
        string log_line)
    {
        // The shared writer is read once into a local, so the null test and the write use the same
        // object even if setLogWriter replaces it at the same moment.
        TelriNoLogWriter current_writer =
            writer;

        if (current_writer != null) {
            current_writer.writeLine(log_line);
        }
    }

    /**
    *****************************************************************
    * Set the log writer that will write to the log file.
    *
    * @param writer The writer that will write to the log file.
    *
    *****************************************************************
    */
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void setLogWriter(
		TelriNoLogWriter writer)
	{
		// The lock on the type serializes this swap with the synchronized log methods, so a record
		// being built while the writer changes goes entirely to the old or entirely to the new
		// writer.
		TelriNoLogger.writer = writer;
	}

    /**
    *****************************************************************
    * Set the log level for the entire log run.
    *
    * @param level The level that dictates what will get logged during
    * the session.
    *
    *****************************************************************
    */
	public static void setLogLevel(
		LogLevel level)
	{
		// This is not synchronized. A record being built while the level changes may use the old
		// level for some fields and the new level for others.
		log_level = level;
	}
	
    // TelriNoLogger Interface Methods.

 	public LogLevel getLogLevel()
	{
		// This is an instance method, but it returns the shared static level, so every logger
		// instance reports the same value.
		return log_level;
	}

    /**
    *****************************************************************
    * Return the File Info that can be used to open the file that is
    * being logged to.
    *
    * @return The File Info for the log file being written to.
    *
    *****************************************************************
    */
	public static System.IO.FileInfo getTargetFile()
	{
		// The writer is copied to a local because this method takes no lock, and setLogWriter
		// could set the field to null between the test and the call.
		TelriNoLogWriter current_writer = writer;

		if (current_writer != null)
			return current_writer.getTargetFile();
		return null;
	}
	
    /**
    *****************************************************************
    * Log a comment line to the log file (recommended).
    *
    * @param comment The comment text to be added to the log files,
    * usually placed at the front of the text.
    *
    *****************************************************************
    */
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logComment(
		string comment)
	{
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        // A leading '#' marks a comment line. Unlike every other record here it carries no
        // timestamp or type field.
        buf.Append('#');
        // Escaping is applied only when needed, so plain comments stay readable in the file.
        if (needsEscapes(comment)) {
            LogSerializerTools.writeString(buf, comment);
        } else {
  		    buf.Append(comment);
		}
		
		writeLine(buf.ToString());
	}
	
    /**
    *****************************************************************
    *
    * @param level The level that determines the amount of detail
    * that should be output to the log file.
    *
    * @return True if the object is logging to the log file.
    *
    *****************************************************************
    */
	public static bool logIsLogging(
        LogLevel level)
	{
		// This compares the requested level with the shared level set by setLogLevel.
		return level.isForLevel(log_level);
	}

    /**
    *****************************************************************
    *
    * @param sevent The session event that is being logged.
    * @param session_id The session ID that uniquely identifies this
    * session.
    *
    *****************************************************************
    */
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logSessionInfo(
		SessionEvent	sevent,
		string		session_id)
	{
		// When the event is null, only an error and a stack trace are written, and no session
		// record is produced.
		if (sevent == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logSessionInfo",
				"Invalid SessionEvent supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
			return;
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.SessionInfo.getShortName());
		
		buf.Append('|');
		// The thread field is filled only at Trace detail. Its separator is always written, so the
		// columns stay in place.
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		buf.Append(sevent.name());
		buf.Append('|');
		// A null session id leaves the last field empty instead of writing text.
		if(session_id != null) {
			LogSerializerTools.writeString(buf, session_id);
		}
		
		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param name The name of the header entry.
	* @param value The value of the header entry.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logHeader(
		string name,
		string value)
	{
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Header.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}

		buf.Append('|');
		// The header is a single name/value field with no module, class, method or info columns.
		LogSerializerTools.writeProperty(buf, name, value);

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logMeta(
		LogLevel level, 
		string name, 
		string value)
	{
		// Filtering happens before any work is done, so disabled levels cost only this check.
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logMeta",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Meta.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}

        // These six separators leave the module, class, method, info and value-type columns empty.
        // The name=value pair then lands in the same column as in the overload that takes a module
        // and source.
        buf.Append('|');
		buf.Append('|');
		buf.Append('|');
		buf.Append('|');
        buf.Append('|');
        buf.Append('|');

		LogSerializerTools.writeProperty(buf, name, value);

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logMeta(
		LogLevel level, 
		string name, 
		LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logMeta",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Meta.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}

        // Five separators here plus the one after the type name give the same column count as the
        // string form, with the value's type in the column before name=value.
        buf.Append('|');
		buf.Append('|');
		buf.Append('|');
		buf.Append('|');
        buf.Append('|');

        // The type column holds the value's class name, with ":version" added only when the
        // serializer version is nonzero. For example, version 2 gives "Point:2" and version 0
        // gives just "Point".
        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        buf.Append('|');
		buf.Append(name);
		buf.Append("=");
		// A null value is written as the literal text null after the '=', so the pair is never
		// left half written.
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The information about the method's behavior being
	* logged.
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logMeta(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
		string name, 
		string value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logMeta",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Meta.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			// The class name is written only at Development detail. Below that, the column is
			// present but empty.
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			// Method names are expected to be plain text. Text that needs escaping is still
			// escaped here, but it also produces an error record.
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		// Info text is always written in escaped form, so pipes or newlines in it cannot break the
		// record apart.
		if(info != null) {
			LogSerializerTools.writeString(buf, info);
		}

		// Two separators leave the value-type column empty, matching the layout of the
		// LogSerializable overload.
		buf.Append("|");
        buf.Append("|");

		LogSerializerTools.writeProperty(buf, name, value);

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The information about the method's behavior being
	* logged.
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logMeta(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
		string name, 
		LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logMeta",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Meta.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		if(info != null) {
			LogSerializerTools.writeString(buf, info);
		}

        // A single separator is used here, because the type column that follows is filled when the
        // value is present.
        buf.Append("|");

        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        buf.Append('|');
		buf.Append(name);
		buf.Append("=");
		// The value serializes itself using the shared level rather than the level passed in, so
		// its detail follows the global setting.
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logData(
		LogLevel level, 
		string name, 
		string value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logData",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Data.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}

        buf.Append('|');
		buf.Append('|');
		buf.Append('|');
		buf.Append('|');
        buf.Append('|');
        buf.Append('|');

		LogSerializerTools.writeProperty(buf, name, value);

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logData(
		LogLevel level, 
		string name, 
		LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logData",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Data.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}

        buf.Append('|');
		buf.Append('|');
		buf.Append('|');
		buf.Append('|');
        buf.Append("|");

        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        buf.Append('|');
		buf.Append(name);
		buf.Append("=");
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The information about the method's behavior being
	* logged.
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logData(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
		string name, 
		string value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logData",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Data.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		if(info != null) {
			LogSerializerTools.writeString(buf, info);
		}

		buf.Append("|");
        buf.Append("|");

		LogSerializerTools.writeProperty(buf, name, value);

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The information about the method's behavior being
	* logged.
	* @param name The name of the name/value pair.
	* @param value The value of the name/value pair.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logData(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
		string name, 
		LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logData",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Data.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		if(info != null) {
			LogSerializerTools.writeString(buf, info);
		}

        buf.Append("|");

        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        buf.Append('|');
		buf.Append(name);
		buf.Append("=");
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The information about the method's behavior being
	* logged.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logInfo(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logInfo",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Info.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		// The info text is always passed to writeString, even when null, unlike the overloads that
		// test info first.
		LogSerializerTools.writeString(buf, info);
		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The information about the method's behavior being
	* logged.
    * @param value The LogSerializable class implementation that
    * will serialize itself into the log file for debugging.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logInfo(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
        LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logInfo",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Info.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		LogSerializerTools.writeString(buf, info);

        // This separator opens the value-type column, which follows the same "Type" or
        // "Type:version" rule as logMeta.
        buf.Append("|");

        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        // Unlike logMeta and logData, there is no name= prefix. The serialized value follows the
        // type column directly.
        buf.Append("|");
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param warning The warning information related to the
	* method's behavior being logged.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logWarning(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string warning)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logWarning",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Warning.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		LogSerializerTools.writeString(buf, warning);
		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The debugging information about the method's
	* behavior being logged.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logDebug(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info)
	{
		if (logIsLogging(level) == false)
			return;

		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logDebug",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Debug.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		LogSerializerTools.writeString(buf, info);
		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The debugging information about the method's
	* behavior being logged.
    * @param value The LogSerializable class implementation that
    * will serialize itself into the log file for debugging.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logDebug(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
        LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;

		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logDebug",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Debug.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		// Here a null info is skipped, leaving the info column empty before the value columns.
		if(info != null) {
			LogSerializerTools.writeString(buf, info);
		}

        buf.Append("|");

        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        buf.Append("|");
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param error The error information that will be as verbose as
	* possible but concise.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logError(
        ModuleEnum	module,
        System.Type source,
		string	method,
        string error)
	{
        // Errors are not filtered by level. Every call writes a record, whatever the shared level
        // is.
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Error.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		LogSerializerTools.writeString(buf, error);

		// Two empty trailing columns keep this record the same width as the overload that adds the
		// exception type and message.
		buf.Append('|');
        buf.Append('|');

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param error The error information that will be as verbose as
	* possible but concise.
	* @param ex The Exception that causes this error.
	* @param saveStackTrace The flag that indicates we also want to
	* save the Exceptions stack trace.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logError(
		ModuleEnum		module,
		System.Type		source,
		string		method,
		string		error,
		System.Exception	ex,
		bool 		saveStackTrace)
	{
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Error.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		LogSerializerTools.writeString(buf, error);

		buf.Append('|');
		// The exception's short type name and its message fill the two trailing columns. The
		// message is escaped because it can hold any text.
		buf.Append(ex.GetType().Name);

		buf.Append('|');
		LogSerializerTools.writeString(buf, ex.Message);

		// The error line is written before the stack trace, so the trace record follows its error
		// in the file.
		writeLine(buf.ToString());

		if(saveStackTrace) {
			// The trace record gets an empty info field, since the error line just written already
			// describes the failure.
			logStackTrace("", ex);
		}
	}
	
	/**
	*****************************************************************
	*
	* @param info The information about the stack trace.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logStackTrace(
		string info)
	{
		// The frames for createStackTrace and logStackTrace itself are skipped, so the trace
		// starts near the code that asked for it.
		StackTraceInfo sti = createStackTrace(2);

        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.StackTrace.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
        buf.Append('|');
		// A null info leaves the column empty. The trace itself is serialized at the shared detail
		// level.
		if(info != null) {
			LogSerializerTools.writeString(buf, info);
		}
		
		buf.Append('|');
		sti.serializeTo(log_level, buf);

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param info The information about the stack trace.
	* @param ex the exception for the stack trace
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logStackTrace(
		string info,
		System.Exception ex)
	{
		// This overload records the exception's stack trace rather than the current call stack, so
		// no frames need skipping.
		StackTraceInfo sti = new StackTraceInfo(ex);

        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.StackTrace.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
        buf.Append('|');
		if(info != null) {
			LogSerializerTools.writeString(buf, info);
		}
		
		buf.Append('|');
		sti.serializeTo(log_level, buf);

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The information about the link being logged.
	* @param link_filename The name of the file to be linked in 
	* reports.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logLink(
		LogLevel	level, 
		ModuleEnum	module,
		System.Type	source,
		string	method,
		string	info,
		string	link_filename)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logLink",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.Link.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		// Both the description and the linked file name are written escaped, because file names
		// can hold separators or non-ASCII characters.
		LogSerializerTools.writeString(buf, info);
		buf.Append('|');
		LogSerializerTools.writeString(buf, link_filename);

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param comment The comment information about the method's
	* unimplemented feature.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logNotImplemented(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string comment)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logNotImplemented",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.NotImplemented.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		// The comment is written escaped in the final column. There is no value column in this
		// record type.
		LogSerializerTools.writeString(buf, comment);

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param comment The comment information about the method's
	* to do item.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logToDo(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string comment)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logToDo",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.ToDo.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		// This has the same layout as logNotImplemented; only the record type differs.
		LogSerializerTools.writeString(buf, comment);

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The user interface event being logged.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logEventUI(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logEventUI",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.EventUI.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		// The UI event text goes in the final, escaped column.
		LogSerializerTools.writeString(buf, info);
		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The user interface event being logged.
    * @param value The LogSerializable class implementation that
    * will serialize itself into the log file for debugging.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logEventUI(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
        LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logEventUI",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.EventUI.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		LogSerializerTools.writeString(buf, info);

        buf.Append("|");

        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        // As in logInfo, the serialized value follows the type column with no name= prefix.
        buf.Append("|");
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The function call being logged.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logFunction(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logFunction",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        // Function records use the EventFunction type name.
        buf.Append(LogItemType.EventFunction.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		// This has the same six-column layout as logInfo, but the record type is EventFunction.
		LogSerializerTools.writeString(buf, info);
		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param info The function call being logged.
    * @param value The LogSerializable class implementation that
    * will serialize itself into the log file for debugging.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logFunction(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string info,
        LogSerializable value)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logFunction",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.EventFunction.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');

		LogSerializerTools.writeString(buf, info);

        buf.Append("|");

        if (value != null) {
            buf.Append(value.GetType().Name);
            int ver = value.getSerializerVersion();
            if (ver != 0) {
                buf.Append(':');
                buf.Append(ver);
            }
        }

        buf.Append("|");
		if (value != null)
			value.serializeTo(log_level, buf);
		else
			buf.Append("null");

		writeLine(buf.ToString());
	}

    /**
    *****************************************************************
    *
    * @param s The String to test for the need to be escaped.
    * @return True if the String needs to be escaped.
    *
    *****************************************************************
    */
    private static bool needsEscapes(
        string s)
    {
        // A null string needs no escaping. escapeOptional then returns null, which
        // StringBuilder.Append writes as nothing, leaving the field empty.
        if (s == null)
            return false;
        // The scan stops at the first character that needs escaping, so a string is fully scanned
        // only when it can be written as is.
        char[] c = s.ToCharArray();
        for (int i = 0; i < c.Length; i++) {
            if (c[i] == '\\')
                return true;
            if (c[i] == '|')
                return true;
            if (c[i] == '"')
                return true;
            // Any character below 0x20 or at 0x7E and above forces escaping. That covers control
            // characters such as tab and newline, '~' (0x7E) and every non-ASCII character. For
            // example "a~b" is escaped but "a}b" is not.
            if (c[i] < 0x020 || c[i] >= 0x07e)
                return true;
        }
        return false;
    }

	/**
	*****************************************************************
	*
	* @param s The optional String to place in the log file.
	*
	*****************************************************************
	*/
    private static string escapeOptional(
        string s)
    {
        // Fields written through this method are meant to hold plain text. When escaping is still
        // needed, the escaped form is written and an error with a stack trace is also recorded, to
        // point at the caller that passed the text. Those nested calls run on the same thread and
        // re-enter the type's monitor, which a lock taken through MethodImplOptions.Synchronized
        // allows.
        if (needsEscapes(s) == false) {
            return s;
        } else {
			System.Text.StringBuilder s2 =
                new System.Text.StringBuilder();
			LogSerializerTools.writeString(s2, s);
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"escapeOptional",
				"Invalid String value for not escaped field");
			logStackTrace("Stack Trace for invalid String value");
			// The caller receives the escaped text, so the record keeps its pipe layout even
			// though the input was unexpected.
			return s2.ToString();
		}
    }

	/**
	*****************************************************************
	*
	* Return a string with the current Thread Name in an "optional"
	* format. This call can only be  used when outputting text at
	* the OPTIONAL LOGGING ATTRIBUTE location in a log record.
	*
	*****************************************************************
	*/
    private static string getOptionalEscapedThreadName()
    {
        // Thread names can be null or hold any text, so they are escaped where needed, but without
        // escapeOptional's error record: that record holds the thread name again.
        string name = System.Threading.Thread.CurrentThread.Name;
        if (needsEscapes(name) == false)
            return name;
        System.Text.StringBuilder s2 =
            new System.Text.StringBuilder();
        LogSerializerTools.writeString(s2, name);
        return s2.ToString();
    }

	/**
	*****************************************************************
	*
	* @param level The level that determines the amount of detail
	* that should be output to the log file.
	*
	* @param module The Module that this logging will be categorized
	* in as part of the logging process.
	* @param source The Class that is doing the logging which will
	* be helpful to track down problems.
	* @param method The method that is doing the logging which will
	* be helpful to track down problems.
	* @param log_source The log source where the line comes from.
	* @param log_line The log line from an external process.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void logExternal(
		LogLevel level, 
		ModuleEnum module,
		System.Type source,
		string method,
		string log_source,
		string log_line)
	{
		if (logIsLogging(level) == false)
			return;
		
		if (level == null) {
			logError(ModuleEnum.BasicSystem,
				typeof(TelriNoLogger),
				"logExternal",
				"Invalid log level supplied for Logging");
			logStackTrace("Calling Stack for invalid logging call");
		}
	
        System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.ExternalLog.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		if(module != null) {
			buf.Append(module.name());
		}

		buf.Append('|');
		if(source != null) {
			if(LogLevel.Development.isForLevel(log_level)) {
				buf.Append(source.Name);
			}
		}

        buf.Append('|');
		if(method != null) {
			buf.Append(escapeOptional(method));
		}

		buf.Append('|');
		// The source name is treated as plain text. When it needs escaping, that triggers an error
		// record, just as method names do. A null source leaves the column empty.
		buf.Append(escapeOptional(log_source));

		buf.Append('|');

		// The external line is always escaped, because it comes from another process and may hold
		// separators or control characters.
		LogSerializerTools.writeString(buf, log_line);
		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param log_line The text to log to log file.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	[System.Obsolete]
	public static void logSystemOut(
		string log_line)
	{
         // This record has only time, type, thread and text columns. It is written at any level.
         System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.SystemOut.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		LogSerializerTools.writeString(buf, log_line);

		writeLine(buf.ToString());
	}
	
	/**
	*****************************************************************
	*
	* @param log_line The text to log to log file.
	*
	*****************************************************************
	*/
	[MethodImpl(MethodImplOptions.Synchronized)]
	[System.Obsolete]
	public static void logErrOut(
		string log_line)
	{
         // This has the same layout as logSystemOut, but uses the ErrorOut record type.
         System.Text.StringBuilder buf =
            new System.Text.StringBuilder();

        buf.Append(compatibility.JSystem.currentTimeMillis());

        buf.Append('|');
        buf.Append(LogItemType.ErrorOut.getShortName());
		
		buf.Append('|');
		if(LogLevel.Trace.isForLevel(log_level)) {
			buf.Append(getOptionalEscapedThreadName());
		}
		
		buf.Append('|');
		LogSerializerTools.writeString(buf, log_line);

		writeLine(buf.ToString());
	}
	
	// Implementation Methods.

 	private static StackTraceInfo createStackTrace(
		int skip_items)
	{
		// The trace is taken here, so this method's own frame and those of its callers are at the
		// top of it.
		System.Diagnostics.StackTrace trace =
			new System.Diagnostics.StackTrace();
			
		// The skip count passed on is one more than requested, to cover this method's own frame;
		// logStackTrace asks for 2, so 3 is passed. checked makes an int.MaxValue request throw
		// OverflowException instead of wrapping to a negative count.
		return new StackTraceInfo(trace.ToString(),
			checked(skip_items + 1));
	}
	
    /// <summary>
    /// Until setLogWriter is called, records go to a SystemOutLogWriter. Passing null to
    /// setLogWriter makes every write a no-op.
    /// </summary>
    private static TelriNoLogWriter writer =
		new SystemOutLogWriter();
   
    /// <summary>
    /// The detail level is shared by every logger in the process and starts at User.
    /// </summary>
    private static LogLevel log_level =
		LogLevel.User;

    /// <summary>
    /// This number is reported by getLogVersion and is not written into the records here.
    /// </summary>
    private static int log_version = 100;
    
    /// <summary>
    /// Each instance keeps a module and class so its forwarding methods can fill those columns
    /// without the caller repeating them.
    /// </summary>
    private ModuleEnum module;
	private System.Type	 class_ref;

	/// <summary>
	/// Nothing is validated here. A null module or class is passed through, which leaves the
	/// matching column empty.
	/// </summary>
	public TelriNoLogger(ModuleEnum module, System.Type class_ref)
	{
		this.module = module;
		this.class_ref = class_ref;
	}
	/// <summary>
	/// This forwards to the shared check, so the answer is the same for every instance.
	/// </summary>
	public bool isLogging(LogLevel level)
	{
		return logIsLogging(level);
	}
	public void info(
		LogLevel	level,
		string	method,
		string	info)
	{
		logInfo(level, module, class_ref, method, info);
	}
    public void info(
        LogLevel    level,
        string      method,
        string      info,
        LogSerializable value)
    {
        logInfo(level, module, class_ref, method, info, value);
    }
 	public void warning(
		LogLevel	level,
		string	method,
		string	warning)
	{
		logWarning(level, module, class_ref, method, warning);
	}
	public void debug(
		LogLevel	level,
		string	method,
		string	info)
	{
		logDebug(level,	module, class_ref,method, info);
	}
	public void debug(
		LogLevel	level,
		string	method,
		string	info,
        LogSerializable value)
	{
		logDebug(level, module, class_ref, method, info, value);
	}
 	public void meta(
		LogLevel	level, 
		string	name, 
		string	value)
	{
		// This forwards to the short form, so meta records from an instance leave the module and
		// class columns empty.
		logMeta(level, name, value);
	}
 	public void data(
		LogLevel	level, 
		string	name, 
		string	value)
	{
		// Like meta, this short form does not record the instance's module or class.
		logData(level, name, value);
	}
 	public void data(
		LogLevel	level, 
		string	name, 
		LogSerializable value)
	{
		logData(level, name, value);
	}
 	public void data(
		LogLevel	level, 
		string	method,
		string	info,
		string	name, 
		string	value)
	{
		// This is the full form, which fills the module and class columns from the instance.
		logData(level, module, class_ref, method, info, name, value);
	}
 	public void data(
		LogLevel	level, 
		string	method,
		string	info,
		string	name, 
		LogSerializable value)
	{
		logData(level, module, class_ref, method, info, name, value);
	}
 	public void error(
        string	method,
        string error)
	{
		// This is not gated by level, like the static logError it calls.
		logError(module, class_ref, method, error);
	}
 	public void error(
		string	method,
		string	error,
		System.Exception	ex,
		bool 				saveStackTrace)
	{
		// The exception's type and message are written. When saveStackTrace is true, a trace
		// record is added after the error line.
		logError(module, class_ref, method, error, ex, saveStackTrace);
	}
 	public void stackTrace(
		string info)
	{
		// The trace is captured inside the static method, so the frames skipped there are counted
		// from that call.
		logStackTrace(info);
	}
 	public void stackTrace(
		string info,
		System.Exception ex)
	{
		logStackTrace(info, ex);
	}
 	public void function(
		LogLevel	level, 
		string	method,
		string	info)
	{
		logFunction(level, module, class_ref, method, info);
	}
 	public void function(
		LogLevel	level, 
		string	method,
		string	info,
        LogSerializable value)
	{
		logFunction(level, module, class_ref, method, info, value);
	}
 	public void link(
		LogLevel	level, 
		string	method,
		string	info,
		string	link_filename)
	{
		logLink(level, module, class_ref, method, info, link_filename);
	}
 	public void notImplemented(
		LogLevel	level, 
		string	method,
		string	comment)
	{
		logNotImplemented(level, module, class_ref, method, comment);
	}
 	public void toDo(
		LogLevel	level, 
		string	method,
		string	comment)
	{
		logToDo(level, module, class_ref, method, comment);
	}
 	public void eventUI(
		LogLevel	level, 
		string	method,
		string	info)
	{
		logEventUI(level, module, class_ref, method, info);
	}
 	public void eventUI(
		LogLevel	level, 
		string	method,
		string	info,
        LogSerializable value)
	{
		logEventUI(level, module, class_ref, method, info, value);
	}
 	public void external(
		LogLevel	level, 
		string	method,
		string	log_source,
		string	log_line)
	{
		// The external source and line pass through unchanged; this instance adds only the module
		// and class.
		logExternal(level, module, class_ref, method, log_source, log_line);
	}
	
}

}
