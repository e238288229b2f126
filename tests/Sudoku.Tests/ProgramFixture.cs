using System;
using System.Threading;
using Borland.Vcl;
using Xunit;

namespace Sudoku.Tests
{
    // The program as Main starts it: its units initialised, then Main on its own thread, running the message loop,
    // with the main form shown. Run() executes test code on the program's thread, between two messages.
    public class ProgramFixture : IDisposable
    {
        /// <summary>
        /// WM_INVOKE is a private number above WM_USER (0x0400); Invoke ignores every other message
        /// to its window.
        /// </summary>
        const uint WM_CLOSE = 0x0010, WM_INVOKE = 0x0400 + 0x77;
        readonly Thread program;
        readonly uint invoker;
        Exception programError;
        Action pending;
        Exception pendingError;
        readonly AutoResetEvent done = new AutoResetEvent(false);

        public ProgramFixture()
        {
            // the units initialise here, before the program thread runs: tests read their variables
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Sudoku.Units.Sudoku).TypeHandle);
            invoker = Borland.Vcl.Units.WinUtils.AllocateHWnd(Invoke);
            program = new Thread(() => { try { global::Sudoku.Units.Sudoku.Main(); } catch (Exception e) { programError = e; } });
            // Single-threaded apartment, as a Windows UI thread using COM needs.
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            // Waits up to 60 s. The loop also stops if Main ends early; Dispose then reports
            // ProgramError.
            DateTime deadline = DateTime.Now.AddSeconds(60);
            // shown, and OnShow has run (it sets the status bar)
            while (program.IsAlive && DateTime.Now < deadline &&
                   !(MainForm != null && MainForm.Visible && MainForm.StatusBar1.Panels[3].Text != ""))
                Thread.Sleep(50);
        }

        public MainUnit.TfrmMain MainForm { get { return MainUnit.Units.MainUnit.frmMain; } }
        public Exception ProgramError { get { return programError; } }
        public bool Running { get { return program.IsAlive; } }

        void Invoke(ref TMessage Message)
        {
            if (Message.Msg != WM_INVOKE) return;
            // The exception is kept here rather than escaping into the message loop, and Run
            // rethrows it on the test thread.
            try { pending(); } catch (Exception e) { pendingError = e; }
            // This is set even when the action throws, so Run never waits out its timeout because
            // of a failure.
            done.Set();
        }

        // Runs Action on the program's thread and waits for it.
        public void Run(Action Action)
        {
            // One action at a time, in a single field. Calling Run from inside an action would
            // wait on the very thread that has to run it.
            pending = Action;
            pendingError = null;
            Ui.PostMessage(invoker, WM_INVOKE, 0, 0);
            // 30 s limit. A modal form shown by a sent message can hold the loop that far.
            Assert.True(done.WaitOne(30000), "the program's thread did not run the action");
            if (pendingError != null) throw new Exception("on the program's thread", pendingError);
        }

        // Closes the main form as a user would and waits for Main to return.
        public bool Close()
        {
            // Main has already returned, so there is nothing to close.
            if (!program.IsAlive) return true;
            Ui.PostMessage(MainForm.Handle, WM_CLOSE, 0, 0);
            // False when Main has not returned within 30 s.
            return program.Join(30000);
        }

        // After every test of the collection: Main ends when its main form is closed, without an error
        public void Dispose()
        {
            Assert.True(Close(), "the program did not end after WM_CLOSE");
            Assert.Null(ProgramError);
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
