/*
 * Runs TalreVik.exe with argument strings a user could type and checks the text or caption of the
 * first message box each run shows. FirstBox handles the process and returns both strings, and
 * every call starts a fresh process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace TalreVik.Tests
{
    // Starts the built TalreVik.exe as a user does, under Mono's trace of MessageBox.Show, and reads
    // the text and caption of the first box it opens; then ends it, since the box waits for a click.
    public class CommandTests
    {
        /// <summary>
        /// Group 1 takes the text and group 2 the caption; Singleline lets either span trace lines,
        /// and the trailing ", \d" holds off a match until the caption is closed by the next
        /// argument.
        /// </summary>
        private static readonly Regex Box = new Regex(@"MessageBox:Show \(.*?\)\(\[STRING:\w+:(.*?)\], \[STRING:\w+:(.*?)\], \d", RegexOptions.Singleline);

        private static string[] FirstBox(string arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalreVik.exe");
            var start = new ProcessStartInfo("mono", "--trace=M:System.Windows.Forms.MessageBox:Show \"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                var output = new StringBuilder();
                try
                {
                    Match match;
                    // The whole buffer is matched again after each line, so strings broken across
                    // lines are found once their last line arrives.
                    while (!(match = Box.Match(output.ToString())).Success)
                    {
                        var reading = process.StandardOutput.ReadLineAsync();
                        // A null line means output ended with no box; that, or a minute with no
                        // line, fails the test and shows the output so far.
                        Assert.True(reading.Wait(60000) && reading.Result != null, "no message box for '" + arguments + "':\n" + output);
                        output.AppendLine(reading.Result);
                    }
                    return new[] { match.Groups[1].Value, match.Groups[2].Value };
                }
                finally
                {
                    // The box blocks until clicked, so a process still running is killed here,
                    // even when the assertion failed.
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
        }

        [Fact]
        public void TestFlagNamesTheProgram()
        {
            Assert.Equal("TalreVik - Test", FirstBox("/test")[0]);
        }

        [Fact]
        public void UnknownFlagAfterADocumentIsReported()
        {
            Assert.Equal("Bum argument: /bogus", FirstBox("report.doc /bogus")[0]);
        }

        [Fact]
        public void NoArgumentsAndThreeTokensAreAWrongCount()
        {
            Assert.Equal("Incorrect number of arguments!", FirstBox("")[0]);
            Assert.Equal("Incorrect number of arguments!", FirstBox("my report.doc /do")[0]);
        }

        [Fact]
        public void EachOrganiserFlagReachesItsOwnRoutine()
        {
            Assert.Equal("OpenDemoOrg", FirstBox("report.doc /do")[1]);
            // Quoted, the name stays one argument, unlike the unquoted three-token run in the
            // count test.
            Assert.Equal("OpenDemoOrg", FirstBox("\"my report.doc\" /do")[1]);
            Assert.Equal("OpenTempOrg", FirstBox("/TO")[1]);
            Assert.Equal("OpenProcOrg", FirstBox("report.doc /po")[1]);
        }
    }
}
