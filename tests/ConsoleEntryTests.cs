using System.Diagnostics;

using Xunit;

namespace WgaTests
{
    /// <summary>
    /// Jobs 24 and 32: the console entry points of 002 and 003 greet and wait for a key, run in a
    /// terminal (script gives them one; without one Mono's ReadKey does not wait).
    /// </summary>
    public class ConsoleEntryTests
    {
        [Theory]
        [InlineData(typeof(wga3.Wga3Hardware))]
        [InlineData(typeof(win32tools.WinException))]
        public void GreetsAndWaitsForAKey(System.Type inAssembly)
        {
            ProcessStartInfo start = new ProcessStartInfo("script", "-qec \"mono '" + inAssembly.Assembly.Location + "'\" /dev/null");
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process p = Process.Start(start)) {
                Assert.False(p.WaitForExit(2000));
                p.StandardInput.Write("x");
                p.StandardInput.Flush();
                Assert.True(p.WaitForExit(10000));
                Assert.Contains("Hello World!\r\nPress any key to continue . . . ", p.StandardOutput.ReadToEnd());
                Assert.Equal(0, p.ExitCode);
            }
        }
    }
}
