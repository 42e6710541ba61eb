/*
 * Exercises IDTrace, whose settings are static, by pointing it at a fresh temporary folder and
 * reading back the numbered log files it writes there. Each test sets both flags itself, since
 * their values carry over between tests.
 */
using System.IO;
using Xunit;
using Zalbera.Key_Cloning_Pro.Debug;

namespace Key_Cloning_Pro.Tests
{
    public class IDTraceTests
    {
        [Fact]
        public void TraceOpensTheFirstFreeFileAndHoldsTheHeaderAndLines()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            // An existing IDTrace-0.log, even an empty one, makes the trace go to IDTrace-1.log,
            // the first unused number.
            File.WriteAllText(Path.Combine(dir, "IDTrace-0.log"), "");
            IDTrace.Enabled = true;
            IDTrace.TraceFileEnabled = true;

            IDTrace.SetTraceFile(dir);
            IDTrace.WriteLine("first line");
            IDTrace.Print("{0} devices on {1}", 3, "eth0");
            IDTrace.Release();

            var text = File.ReadAllText(Path.Combine(dir, "IDTrace-1.log"));
            Assert.Contains("session started at", text);
            Assert.Contains("[Zalbera.Key_Cloning_Pro] ", text);
            Assert.Contains("first line", text);
            Assert.Contains("3 devices on eth0", text);
        }

        [Fact]
        public void WriteLineWritesNothingWithTraceFileDisabled()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            IDTrace.Enabled = true;
            IDTrace.TraceFileEnabled = false;

            IDTrace.SetTraceFile(dir);
            IDTrace.WriteLine("hidden");
            IDTrace.Release();

            // IDTrace-0.log must still be created, or ReadAllText would throw; only the traced
            // line is held back.
            Assert.DoesNotContain("hidden", File.ReadAllText(Path.Combine(dir, "IDTrace-0.log")));
        }
    }
}
