/*
 * Plain data holder for detection, running and activity flags and the thread they describe.
 */
using compatibility;

namespace basic.communication
{
    public class SupervisedThreadInfo
    {
        public bool thread_detected = false;
        public bool thread_running = false;
        public bool activity_detected = false;
        public System.Threading.Thread thread = null;
    }
}
