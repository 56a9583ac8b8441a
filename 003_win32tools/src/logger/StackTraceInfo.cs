/*
 * Stack Trace Logging Base Item
 */

using System;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;

namespace logger
{
    /// <summary>
    /// Holds a stack trace as a source label plus one string per trace line, and serializes them as
    /// an object with a quoted source and an array of quoted lines.
    /// </summary>
    public class StackTraceInfo : LogSerializable
    {
        public String source;
        public List<String> trace_lines;

        /**
         *  Create from exception
         */
        public StackTraceInfo(Exception ex)
        {
            // The source is the exception's full type name, such as
            // System.InvalidOperationException. An exception that was never thrown has a null
            // StackTrace, and Split would then throw.
            trace_lines = new List<String>();
            this.source = ex.GetType().FullName;
            String stack = ex.StackTrace;
            createTraceElements(stack, 0);
        }

        /// <summary>
        /// Drops the first skip_count lines. For example, skip 1 on "a\nb\nc" keeps "b" and "c",
        /// and a skip at or beyond the line count keeps nothing.
        /// </summary>
        public StackTraceInfo(String stack, int skip_count)
        {
            trace_lines = new List<String>();
            this.source = "StackTrace";
            createTraceElements(stack, skip_count);
        }

        private void createTraceElements(String stack, int skip_count)
        {
            trace_lines.Clear();
            if (skip_count == 0)
            {
                trace_lines.AddRange(stack.Split('\n'));
            }
            else
            {
                String[] elements = stack.Split('\n');
                for (int i = skip_count; i < elements.Length; i++)
                {
                    trace_lines.Add(elements[i]);
                }
            }
        }

        // ***********************

        public int getSerializerVersion()
        {
            return 1;
        }

        /// <summary>
        /// Produces {source:"…",lines:["…","…"]}, for example {source:"System.Exception",lines:["at
        /// A","at B"]}. The level argument is not used.
        /// </summary>
        public void serializeTo(LogLevel level, StringBuilder sb)
        {
            sb.Append('{');
            LogSerializerTools.writeValue(sb, "source", this.source);
            sb.Append(',');
            sb.Append("lines:[");

            bool first = true;
            foreach (String line in trace_lines)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append(',');
                }
                LogSerializerTools.writeString(sb, line);
            }

            sb.Append(']');

            sb.Append('}');
        }
    }
}
