/*
 * Exercises shared Nordafen.Common utilities: IniOptions parsing, ScriptConfigParser quoting,
 * nested includes and error reporting, DailyLogger file output, SyslogWriter datagrams,
 * ModuleManager lifecycle order and TTimer. Each file test writes into its own fresh temp
 * directory and the syslog test listens on a loopback socket. The module tests share the static
 * ModA.Calls list and clear it before each phase.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Nordafen.Common.Ini;
using Nordafen.Common.Settings.ScriptConfig;
using Nordafen.Common.Utility;
using Xunit;

namespace Nordafen.Tests.Common
{
    public class UtilityTests
    {
        static string TempDir()
        {
            // The Guid keeps directories from separate runs apart; nothing here deletes them.
            var dir = Path.Combine(Path.GetTempPath(), "nordafen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void IniOptionsReadsSectionsAndTypedValues()
        {
            var file = Path.Combine(TempDir(), "a.ini");
            // The text covers a key before any section, a comment line, an inline ';' comment, a
            // value that contains '=', an uppercase bool, a hex value and a non-numeric value.
            File.WriteAllText(file, "top=1\n; note\n[Radio]\nPort = 8002 ; tcp\nName=a=b\nOn=TRUE\nMask=0x1F\nBad=x\n");
            var ini = new IniOptions();
            ini.ReadFile(file);
            // Section names are expected in lowercase with "" for keys before the first header,
            // and lookups ignore case.
            Assert.Equal(new[] { "", "radio" }, ini.Sections.ToArray());
            Assert.Equal(1, ini.GetInt("", "top"));
            Assert.Equal((ushort)8002, ini.GetUShort("RADIO", "port"));
            // Only the first '=' separates key from value.
            Assert.Equal("a=b", ini.GetString("radio", "name"));
            Assert.True(ini.GetBool("radio", "on"));
            Assert.Equal(31u, ini.GetHexUInt("radio", "mask"));
            Assert.ThrowsAny<Exception>(() => ini.GetByte("radio", "bad"));
            // A missing section throws rather than giving a default.
            Assert.ThrowsAny<Exception>(() => ini.GetString("other", "port"));
        }

        /// <summary>
        /// Test double that records each executed line as name:line:parts, runs "include" as a
        /// nested script taken from Files, throws on "fail" and returns false on "stop".
        /// </summary>
        class Script : ScriptConfigParser
        {
            public readonly List<string> Lines = new List<string>();
            public readonly List<IError> Errors = new List<IError>();
            public Dictionary<string, string> Files;

            protected override bool RunLine(ScriptConfigStack state, string[] parts)
            {
                if (parts.Length == 2 && parts[0] == "include")
                    return RunSubScript(state, () => new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(Files[parts[1]]))), parts[1]);
                if (parts.Length > 0 && parts[0] == "fail") throw new InvalidOperationException();
                Lines.Add(state.Top.Name + ":" + state.Top.Line + ":" + string.Join("|", parts));
                // Returning false on "stop" ends the run before the final line "never".
                return parts.Length == 0 || parts[0] != "stop";
            }

            protected override bool OnError(ScriptConfigStack state, IError error)
            {
                Errors.Add(error);
                // Returning true lets the script go on after an error, which is why lines after
                // "bad" and "fail" still run.
                return true;
            }
        }

        [Fact]
        public void ScriptConfigParserQuotesNestsAndReportsErrors()
        {
            var p = new Script
            {
                Files = new Dictionary<string, string>
                {
                    ["main"] = "# comment\nset \"a b\" \"say \"\"hi\"\"\"\ninclude sub\nbad \"open\nfail\nstop\nnever",
                    ["sub"] = "x y",
                }
            };
            Assert.False(p.RunScript(() => new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(p.Files["main"]))), "main"));
            // The nested script reports its own name and line numbers, and the lines that failed
            // are not recorded.
            Assert.Equal(new[] { "main:2:set|a b|say \"hi\"", "sub:1:x|y", "main:6:stop" }, p.Lines);
            Assert.Equal(new[] { (long)ScriptConfigError.ParseLineSyntaxError, (long)ScriptConfigError.RunLineException },
                p.Errors.Select(e => e.Type));
            var gone = new Script();
            // A stream factory that throws is reported through OnError as OpenStreamFailed instead
            // of escaping RunScript.
            gone.RunScript(() => throw new IOException(), "gone");
            Assert.Equal((long)ScriptConfigError.OpenStreamFailed, gone.Errors.Single().Type);
        }

        [Fact]
        public void DailyLoggerWritesDatedFileAndSyslogSendsRfc5424()
        {
            var dir = TempDir();
            using (var log = new DailyLogger(true, "debug", dir, true))
            {
                log.Log("  first line \n");
                log.Flush();
            }
            var file = Directory.GetFiles(dir).Single();
            Assert.Equal("debug_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", Path.GetFileName(file));
            var lines = File.ReadAllLines(file);
            Assert.StartsWith("FILE OPENED", lines[0]);
            // The logged text is trimmed and prefixed with the local time as [hh:mm:ss].
            Assert.Matches(@"^\[\d\d:\d\d:\d\d\] first line$", lines[1]);

            // Binding to port 0 lets the system pick a free port, which is then handed to
            // SyslogWriter.
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                listener.Client.ReceiveTimeout = 5000;
                var port = ((IPEndPoint)listener.Client.LocalEndPoint).Port;
                new SyslogWriter(new SyslogSettings { Port = port, AppName = "app" }).Write(SyslogLevel.Error, "boom", "id1");
                var from = new IPEndPoint(IPAddress.Any, 0);
                // Under the RFC 5424 rule PRI = facility × 8 + severity, 187 is 23 × 8 + 3,
                // severity 3 being error; after it come version 1, a UTC timestamp, host, app
                // name, process id, message id, '-' for no structured data, then the message.
                Assert.Matches(@"^<187>1 \S+Z \S+ app \d+ id1 - boom$", Encoding.UTF8.GetString(listener.Receive(ref from)));
            }
        }

        public class ModA : IModule
        {
            public static List<string> Calls = new List<string>();
            public string Name => GetType().Name;
            public void Initialize() => Calls.Add(Name + ".Init");
            public void Process() => Calls.Add(Name + ".Process");
            public void Shutdown() => Calls.Add(Name + ".Shutdown");
        }
        /// <summary>
        /// ModB inherits the recording, but Name uses the runtime type, so its entries read "ModB".
        /// </summary>
        public class ModB : ModA { }
        public class ModC : IModule
        {
            public static ModuleManager Manager;
            public string Name => "ModC";
            /// <summary>
            /// Fetching a module that is not registered, from inside Initialize, checks that Get
            /// creates and initializes it on demand.
            /// </summary>
            public void Initialize() => Manager.Get<ModB>();
            public void Process() { }
            public void Shutdown() { }
        }

        [Fact]
        public void ModuleManagerRunsModulesInOrder()
        {
            ModA.Calls.Clear();
            var mm = new ModuleManager(new[] { typeof(ModA) });
            mm.Initialize();
            Assert.Same(mm.Get<ModA>(), mm.Get<ModA>());
            // ModB is fetched only after Initialize, yet the expected calls show it initialized
            // and then processed and shut down after ModA.
            mm.Get<ModB>();
            mm.Process();
            mm.Shutdown();
            Assert.Equal(new[] { "ModA.Init", "ModB.Init", "ModA.Process", "ModB.Process", "ModA.Shutdown", "ModB.Shutdown" }, ModA.Calls);

            // A module fetched inside another's Initialize is initialized too.
            ModA.Calls.Clear();
            ModC.Manager = new ModuleManager(new[] { typeof(ModC) });
            ModC.Manager.Initialize();
            // ModC records nothing itself, so the only entry is the init of the ModB it fetched.
            Assert.Equal(new[] { "ModB.Init" }, ModA.Calls);
        }

        [Fact]
        public void TTimerFiresOnceAfterItsLength()
        {
            var t = new TTimer(100, true);
            Assert.False(t.HasFired());
            Thread.Sleep(150);
            // The peek must not clear the fired state; after HasFired(true) reports it, a plain
            // HasFired returns false until ForceFire sets it again.
            Assert.True(t.HasFiredPeek());
            Assert.True(t.HasFired(true));
            Assert.False(t.HasFired());
            Assert.True(t.ForceFire().HasFired());
        }
    }
}
