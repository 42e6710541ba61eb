/*
 * Tests the static Options store: InitOptions chooses the file, WriteOptionsFile saves the current
 * values and ReadOptionsFile loads them back, each returning whether it succeeded. Because the
 * values are static, each test sets the ones it asserts on before calling into Options.
 */
using System.IO;
using Xunit;
using Zalbera.Key_Cloning_Pro;

namespace Key_Cloning_Pro.Tests
{
    public class OptionsTests
    {
        private static string TempFile()
        {
            return Path.Combine(Directory.CreateTempSubdirectory().FullName, "Options.xml");
        }

        [Fact]
        public void EveryWrittenOptionIsReadBack()
        {
            Options.InitOptions(TempFile());
            Options.Language = "ita";
            Options.WTop = 10.5;
            Options.WLeft = 20;
            Options.WHeight = 300;
            Options.WWidth = 400;
            Options.Maximized = true;
            Options.sInterface = "192.168.1.2";
            Options.BroadcastGlobal = true;
            Options.Opt_Trace = true;
            Assert.True(Options.WriteOptionsFile());

            // Every value is first overwritten with something different, so a passing read proves
            // that each one came from the file.
            Options.Language = "eng";
            Options.WTop = Options.WLeft = Options.WHeight = Options.WWidth = 0;
            Options.Maximized = Options.BroadcastGlobal = Options.Opt_Trace = false;
            Options.sInterface = null;
            Assert.True(Options.ReadOptionsFile());

            Assert.Equal("ita", Options.Language);
            Assert.Equal(new[] { 10.5, 20, 300, 400 }, new[] { Options.WTop, Options.WLeft, Options.WHeight, Options.WWidth });
            Assert.True(Options.Maximized && Options.BroadcastGlobal && Options.Opt_Trace);
            Assert.Equal("192.168.1.2", Options.sInterface);
        }

        [Fact]
        public void UnparsableValueStopsReadingAndKeepsTheLinesBeforeIt()
        {
            var path = TempFile();
            // In this hand-written settings file, WTop=abc cannot be parsed as a number, so
            // reading stops there. Language, above it, is applied, and WLeft, below it, is not.
            File.WriteAllText(path, "[Settings]\r\nLanguage=ita\r\nWTop=abc\r\nWLeft=5\r\n");
            Options.Language = "eng";
            Options.WLeft = 0;
            Options.InitOptions(path);

            Assert.False(Options.ReadOptionsFile());
            Assert.Equal("ita", Options.Language);
            Assert.Equal(0, Options.WLeft);
        }

        [Fact]
        public void WriteFailsWhereTheFileCannotBeCreated()
        {
            // The folder named missing is never created, so the file cannot be opened for writing.
            Options.InitOptions(Path.Combine(Path.GetDirectoryName(TempFile()), "missing", "Options.xml"));

            Assert.False(Options.WriteOptionsFile());
        }
    }
}
