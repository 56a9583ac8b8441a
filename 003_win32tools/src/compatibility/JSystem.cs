using System;
using System.Collections.Generic;

namespace compatibility {
    public static class JSystem {

        /// <summary>
        /// The epoch is taken in local time, which matches DateTime.Now below.
        /// </summary>
        private static long timeOffsetTicks = new System.DateTime(1970, 1, 1).Ticks;

        /// <summary>
        /// A process-wide map with no locking. A null key throws.
        /// </summary>
        private static Dictionary<String, String> properties = new Dictionary<String, String>();

        /**
            * Returns the current time in milliseconds
            * 
            * @return Current time in milliseconds
            */
        public static long currentTimeMillis() {
            // Ticks are 100 ns, so dividing by 10000 gives milliseconds. The result is based on
            // local time and shifts with daylight saving changes.
            long res = (System.DateTime.Now.Ticks - timeOffsetTicks) / 10000L;
            return res;
        }

        /**
    * Return the Value-String for a given property key
    * 
    * Attention: data must be of instance "String"
    * 
    * unit-test: default_jsystem_properties
    * 
    * @param key
    *            Key of Property
    * @return Returns the Valuestring associated with the given key or null value if no such property exists at all.
    */
        public static String getProperty(String key) {
            return getProperty(key, null);
        }

        /**
         * Return the Value-String for a given property key
         * 
         * unit-test: default_jsystem_properties
         * 
         * @param key
         *            Key of Property
         * @param stdRet
         *            StdrReturn for Null
         * @return Returns the value string associated with the given key or the given standard return string (stdRet)
         */
        public static String getProperty(String key, String stdRet) {
            if (properties.ContainsKey(key)) {
                 return properties[key];
            }
            return stdRet;
        }

        public static void setProperty(String key, String value) {
            if (properties.ContainsKey(key)) {
                properties[key] = value;
            } else {
               properties.Add(key, value);   
            }
        }



        /// <summary>
        /// Copies forward one byte at a time, so an overlapping copy to a higher index in the same
        /// array repeats bytes. Index errors surface as IndexOutOfRangeException.
        /// </summary>
        public static void arraycopy(byte[] src, int srcPos, byte[] dest, int destPos, int length) {
            for (int i = 0; i < length; ++i) {
                dest[destPos + i] = src[srcPos + i];
            }
        }

    }
}
