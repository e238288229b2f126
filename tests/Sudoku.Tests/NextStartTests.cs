using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // Two starts of Sudoku.exe of their own, one after the other, on a registry of their own (HOME for HKCU,
    // MONO_REGISTRY_PATH for HKCR): the user's menu choices come from the stand-in's WIN32_STANDIN_MENU.
    //  1st: a saved game on the command line, preferences left by an earlier run; the user chooses Very Easy, then Exit.
    //  2nd: no file; the user chooses Save..., then Exit.
    public class TwoStarts : IDisposable
    {
        public readonly string Dir, Exe;
        public readonly bool FirstEnded, SecondEnded;
        public readonly int FirstExitCode;
        public readonly string[] FirstMessages;
        public readonly Dictionary<string, string> Before, AfterFirst;

        // the preferences an earlier run left (Mono keeps a key's values in values.xml, ints as decimal text)
        public static readonly Dictionary<string, string> Earlier = new Dictionary<string, string>
        {
            { "AutoStart", "1" }, { "GridBorder", "1193046" }, { "Candidates", "8421376" }, { "GuiSystem", "1" },
            { "DailySudokuUrl", "127.0.0.1:8080/daily.png" }, { "PublishUrl", "127.0.0.1:8080/" },
            { "ProxyEnabled", "1" }, { "ProxyAddress", "127.0.0.1" }, { "ProxyPort", "3128" }, { "Difficulty", "2" }
        };

        public TwoStarts()
        {
            // Everything the two starts touch lives under Dir: registry hives, logs and both saved
            // games. Dispose deletes it all at once.
            Dir = Path.GetDirectoryName(WsgFiles.Temp("saved.wsg"));
            Exe = Path.Combine(Path.GetDirectoryName(typeof(TwoStarts).Assembly.Location), "Sudoku.exe");
            // This is lower case with forward slashes, the same path Values builds from
            // "Software\\WinSudoku", so the file written here is the one read back.
            string prefs = Path.Combine(Dir, User, "software/winsudoku");
            Directory.CreateDirectory(prefs);
            new XElement("values", Earlier.Select(p => new XElement("value", new XAttribute("name", p.Key),
                new XAttribute("type", p.Value.All(char.IsDigit) ? "int" : "string"), p.Value))).Save(Path.Combine(prefs, "values.xml"));
            // This is read back before either start, so Before shows which names existed before
            // the first exit wrote any.
            Before = Values(User, "Software\\WinSudoku");
            File.WriteAllText(Path.Combine(Dir, "saved.wsg"), WsgFiles.SavedGame(Ui.Puzzle, 42));

            // The path is quoted so that a Dir containing spaces still reaches the program as one
            // argument.
            FirstEnded = Start("\"" + Path.Combine(Dir, "saved.wsg") + "\"", "Very Easy;Exit", "first.log", out FirstExitCode);
            // The log exists only if a message box was shown. With no log the result is an empty
            // array, which fails the equality in Start_OpensTheWsgFileOnTheCommandLine.
            FirstMessages = File.Exists(Path.Combine(Dir, "first.log")) ? File.ReadAllLines(Path.Combine(Dir, "first.log")) : new string[0];
            // This is read between the starts, so it holds what the first exit wrote before the
            // second start can overwrite it.
            AfterFirst = Values(User, "Software\\WinSudoku");
            int code;
            SecondEnded = Start("", "Save...;Exit", "second.log", out code);
        }

        bool Start(string Args, string Menu, string Log, out int ExitCode)
        {
            var start = new ProcessStartInfo("mono", "\"" + Exe + "\" " + Args) { UseShellExecute = false, WorkingDirectory = Dir };
            // Inherited WIN32_STANDIN_ variables are dropped, such as the MSGBOX_ANSWER that
            // PlayTests sets in this process. Only the ones set below reach the child. ToList
            // copies the names first so the collection is not changed while it is enumerated.
            foreach (string name in start.EnvironmentVariables.Keys.Cast<string>().Where(n => n.StartsWith("WIN32_STANDIN_")).ToList())
                start.EnvironmentVariables.Remove(name);
            string bin = Path.GetDirectoryName(Exe);
            start.EnvironmentVariables["LD_LIBRARY_PATH"] = bin;
            start.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(bin, "liblowmem.so");
            // HOME puts HKCU under Dir/home/.mono/registry/CurrentUser, matching User.
            // MONO_REGISTRY_PATH puts HKCR under Dir/machine/ClassesRoot, matching Classes.
            start.EnvironmentVariables["HOME"] = Path.Combine(Dir, "home");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Dir, "machine");
            start.EnvironmentVariables["WIN32_STANDIN_MENU"] = Menu;
            start.EnvironmentVariables["WIN32_STANDIN_MSGBOX_LOG"] = Path.Combine(Dir, Log);
            start.EnvironmentVariables["WIN32_STANDIN_SAVE_FILE"] = Path.Combine(Dir, "second.wsg");
            using (Process p = Process.Start(start))
            {
                // The wait is two minutes. A start that has not ended by then is killed so the
                // fixture cannot hang, and it reports ExitCode -1.
                bool ended = p.WaitForExit(120000);
                if (!ended) p.Kill();
                ExitCode = ended ? p.ExitCode : -1;
                return ended;
            }
        }

        // the values of a registry key, from Mono's file for it under Dir
        public const string User = "home/.mono/registry/CurrentUser", Classes = "machine/ClassesRoot";
        public Dictionary<string, string> Values(string Hive, string Key)
        {
            // For example, (Classes, "WinsudokuGame\\DefaultIcon") gives
            // Dir/machine/ClassesRoot/winsudokugame/defaulticon/values.xml.
            string file = Path.Combine(Dir, Hive, Key.ToLowerInvariant().Replace('\\', '/'), "values.xml");
            // A missing key gives an empty dictionary, so indexing a name in it throws
            // KeyNotFoundException. A key's default value has the name "".
            return File.Exists(file) ? XElement.Load(file).Elements("value").ToDictionary(v => (string)v.Attribute("name"), v => v.Value)
                                     : new Dictionary<string, string>();
        }

        /// <summary>
        /// An IOException leaves the folder in place rather than failing the fixture.
        /// </summary>
        public void Dispose() { try { Directory.Delete(Dir, true); } catch (IOException) { } }
    }

    /// <summary>
    /// xUnit builds one TwoStarts for the whole class, so both starts run once and every test reads
    /// their results.
    /// </summary>
    public class NextStartTests : IClassFixture<TwoStarts>
    {
        readonly TwoStarts starts;

        public NextStartTests(TwoStarts Starts) { starts = Starts; }

        [Fact]
        public void Start_WritesTheWsgFileAssociation()
        {
            Assert.Equal("WinsudokuGame", starts.Values(TwoStarts.Classes, ".wsg")[""]);
            Assert.Equal(starts.Exe + ",0", starts.Values(TwoStarts.Classes, "WinsudokuGame\\DefaultIcon")[""]);
            Assert.Equal("\"" + starts.Exe + "\" \"%1\"", starts.Values(TwoStarts.Classes, "WinsudokuGame\\Shell\\Open\\command")[""]);
        }

        [Fact]
        public void Start_OpensTheWsgFileOnTheCommandLine()
        {
            Assert.Equal(new[] { "DIALOG\tInformation\t" + S.srSavedGameLoadedok + "\tOK" }, starts.FirstMessages);
        }

        // Read at start: the first start keeps what it read (else it would write the defaults at exit); the second
        // start begins a new game by itself (AutoStart), which the user saves.
        [Fact]
        public void Start_ReadsThePreferences()
        {
            // Difficulty is left out because the first start changes it by choosing Very Easy.
            foreach (var p in TwoStarts.Earlier.Where(p => p.Key != "Difficulty"))
                Assert.Equal(p.Value, starts.AfterFirst[p.Key]);
            var game = WsgFiles.Ini(Path.Combine(starts.Dir, "second.wsg"));
            Assert.Equal("1", game["Game.InPlay"]);
            Assert.Equal(game["Grids.StartGrid"], game["Grids.CurrentGrid"]);
        }

        [Fact]
        public void Exit_SavesThePreferencesAndEndsTheProgram()
        {
            Assert.True(starts.FirstEnded, "the program ended");
            Assert.Equal(0, starts.FirstExitCode);
            // Earlier held "2". Very Easy is written as "0".
            Assert.Equal("0", starts.AfterFirst["Difficulty"]);   // Very Easy, chosen before Exit
            Assert.Contains("LastUserName", starts.AfterFirst.Keys);
            // LastUserName is absent before and present after, so it was written by the exit.
            Assert.DoesNotContain("LastUserName", starts.Before.Keys);
        }

        // The level written at the first exit is read back at the second start: its new game is Very Easy.
        [Fact]
        public void NextStart_ReadsBackThePreferencesWrittenAtExit()
        {
            Assert.True(starts.SecondEnded, "the second start ended");
            // The second start had no file and Earlier's level was "2", so "0" can only come from
            // what the first exit wrote.
            Assert.Equal("0", WsgFiles.Ini(Path.Combine(starts.Dir, "second.wsg"))["Game.Difficulty"]);
        }
    }
}
