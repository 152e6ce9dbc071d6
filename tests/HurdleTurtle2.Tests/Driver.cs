// Test harness: a scenario runs inside the real game loop (Game.Run) of Game1 as Program starts it, one game per
// process. The script is stepped once per frame after the game's own Update, and presses buttons on SDL virtual
// gamepads (see ../shared/PLATFORM.md). Test.Play starts this assembly again as a program to run one scenario.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Hurdle_Turtle_2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace HurdleTurtle2.Tests
{
    /// <summary>
    /// A scenario is given its game and yields a number of frames to wait before its next step is
    /// run, or the frame limit of a pending Until.
    /// </summary>
    public delegate IEnumerable<int> Scenario(TestGame game);

    /// <summary>
    /// Derives from Game1 so the overridden Update and Draw wrap the game's own, and the script
    /// runs between frames of the real loop.
    /// </summary>
    public class TestGame : Game1
    {
        // SDL game controller buttons, in SDL's order.
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, LeftStick = 7, RightStick = 8,
                         LeftShoulder = 9, RightShoulder = 10, Up = 11, Down = 12, Left = 13, Right = 14;

        /// <summary>
        /// Every DllImport below binds to this SDL2 shared library by name, so the harness only
        /// loads where that file can be found.
        /// </summary>
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Stepped by Step at most once per Update; the asserts in the scenario run on those steps,
        /// inside the game loop.
        /// </summary>
        readonly IEnumerator<int> script;
        readonly int padCount;
        readonly List<IntPtr> pads = new List<IntPtr>();
        readonly List<int> padIndexes = new List<int>();
        /// <summary>
        /// Each entry holds the frame number from which its action is due; Update runs and removes
        /// due entries before the game reads input.
        /// </summary>
        readonly List<KeyValuePair<int, Action>> releases = new List<KeyValuePair<int, Action>>();
        /// <summary>
        /// frame counts Update calls from 1; wait is the frames left to idle or, while until is
        /// set, the checks left before a timeout.
        /// </summary>
        int frame, wait;
        Func<bool> until;
        string untilWhat;
        bool capture;

        public Exception Failure;
        public bool Finished, ExitExpected;
        public Color[] Screen;

        /// <summary>
        /// Calling an iterator method only builds the enumerator, so the scenario body first runs
        /// at the first MoveNext in Step, after the game has started.
        /// </summary>
        public TestGame(Scenario scenario, int padCount)
        {
            script = scenario(this).GetEnumerator();
            this.padCount = padCount;
            // Without a fixed time step or vertical sync, frames run as fast as they can, so the
            // scenarios count frames rather than time.
            IsFixedTimeStep = false;
            // graphics is a field of Game1, which Get reads by reflection.
            Get<GraphicsDeviceManager>("graphics").SynchronizeWithVerticalRetrace = false;
        }

        protected override void Update(GameTime gameTime)
        {
            // The pads are attached on the first Update, before base.Update reads input in that
            // frame.
            if (frame++ == 0)
                for (int i = 0; i < padCount; i++)
                {
                    // Type 1 is SDL's game controller joystick type; 6 axes and 15 buttons cover
                    // the axis and button numbers used here, with no hats.
                    int index = SDL_JoystickAttachVirtual(1, 6, 15, 0);
                    padIndexes.Add(index);
                    pads.Add(SDL_JoystickOpen(index));
                }
            // For a Press made in Update n, the release is due at n+3, so the game's own Update
            // sees the button down in n+1 and n+2 and up from n+3.
            releases.RemoveAll(r => { if (r.Key > frame) return false; r.Value(); return true; });
            base.Update(gameTime);
            // Once the script has ended or failed, Exit has been called, so nothing more is
            // stepped while the loop winds down.
            if (Finished || Failure != null) return;
            // A failed assert or a timeout thrown by the script is stored for Main to report, and
            // the game is told to exit.
            try { Step(); }
            catch (Exception e) { Failure = e; Exit(); }
        }

        void Step()
        {
            // With an Until pending, wait counts checks rather than frames: Until(c, 60) checks c
            // up to 61 times and throws on the 61st failure.
            if (until != null)
            {
                if (!until())
                {
                    if (--wait < 0) throw new TimeoutException("waited in vain for " + untilWhat);
                    return;
                }
                // When the condition holds, the step goes on to MoveNext in that same frame, so
                // the script resumes in the frame where the condition was seen.
                until = null;
            }
            else if (wait > 0) { wait--; return; }
            // The yielded number becomes the next wait. A script that ends while ExitExpected is
            // set fails, because the game was meant to have exited during its last wait.
            if (script.MoveNext()) wait = script.Current;
            else if (ExitExpected) throw new Exception("the game did not exit");
            else { Finished = true; Exit(); }
        }

        /// <summary>
        /// Draw follows Update in the same tick, so a Capture made in a step fills Screen in that
        /// frame's Draw, after the game has drawn it.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            if (!capture) return;
            // The buffer is sized from the back buffer, and Pixel indexes it row by row with the
            // back buffer's width.
            Screen = new Color[GraphicsDevice.PresentationParameters.BackBufferWidth * GraphicsDevice.PresentationParameters.BackBufferHeight];
            GraphicsDevice.GetBackBufferData(Screen);
            capture = false;
        }

        /// <summary>Presses a button on a pad for three frames; the script goes on once the release is seen.</summary>
        public int Press(int button, int pad = 0)
        {
            Hold(button, true, pad);
            releases.Add(new KeyValuePair<int, Action>(frame + 3, () => Hold(button, false, pad)));
            // The wait of 6 frames resumes the script in Update n+7, four frames after the release
            // in n+3.
            return 6;
        }

        public void Hold(int button, bool down, int pad = 0)
        {
            SDL_JoystickSetVirtualButton(pads[pad], button, (byte)(down ? 1 : 0));
        }

        /// <summary>Moves a stick axis (0 left X, 1 left Y; -32768 on axis 1 is up).</summary>
        public void Stick(int axis, short value, int pad = 0)
        {
            SDL_JoystickSetVirtualAxis(pads[pad], axis, value);
        }

        /// <summary>
        /// Detaches the pad's SDL device by the index saved when it was attached, then waits three
        /// frames.
        /// </summary>
        public int Unplug(int pad)
        {
            SDL_JoystickDetachVirtual(padIndexes[pad]);
            return 3;
        }

        /// <summary>Waits, at most a number of frames, until the condition holds.</summary>
        public int Until(Func<bool> condition, int frames, string what)
        {
            until = condition;
            untilWhat = what;
            return frames;
        }

        /// <summary>
        /// Waits up to 600 frames by default for a bool field of Game1, named as in the game's
        /// code, to become true.
        /// </summary>
        public int UntilFlag(string flag, int frames = 600)
        {
            return Until(() => Get<bool>(flag), frames, flag);
        }

        /// <summary>Reads the screen at the next Draw into Screen.</summary>
        public int Capture()
        {
            capture = true;
            // Two frames of waiting resume the script after the Draw that fills Screen.
            return 2;
        }

        public Color Pixel(int x, int y)
        {
            return Screen[y * GraphicsDevice.PresentationParameters.BackBufferWidth + x];
        }

        /// <summary>
        /// Get, Set and Field look only at fields declared on Game1, public or not; Field throws
        /// MissingFieldException when the name matches none.
        /// </summary>
        public T Get<T>(string name) { return (T)Field(name).GetValue(this); }

        public void Set(string name, object value) { Field(name).SetValue(this, value); }

        public object Call(string name, params object[] args)
        {
            // Invokes a method declared on Game1, public or not, on this game by its name.
            return typeof(Game1).GetMethod(name, Members).Invoke(this, args);
        }

        static FieldInfo Field(string name)
        {
            FieldInfo field = typeof(Game1).GetField(name, Members);
            if (field == null) throw new MissingFieldException("Game1", name);
            return field;
        }

        /// <summary>
        /// args[0] is the scenario as Namespace.Class.Method, split at its last dot; args[1] is the
        /// number of pads. Exit code 0 means success.
        /// </summary>
        public static int Main(string[] args)
        {
            int dot = args[0].LastIndexOf('.');
            MethodInfo method = typeof(TestGame).Assembly.GetType(args[0].Substring(0, dot))
                .GetMethod(args[0].Substring(dot + 1), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            Scenario scenario = (Scenario)Delegate.CreateDelegate(typeof(Scenario), method);
            using (TestGame game = new TestGame(scenario, int.Parse(args[1])))
            {
                try { game.Run(); }
                catch (Exception e) { game.Failure = game.Failure ?? e; }
                // A loop that ends before the script finished, and without an expected exit,
                // counts as a failure.
                if (game.Failure == null && !game.Finished && !game.ExitExpected)
                    game.Failure = new Exception("the game exited on its own");
                if (game.Failure == null) return 0;
                Console.Error.WriteLine(game.Failure);
                return 1;
            }
        }
    }

    public static class Test
    {
        /// <summary>A fresh folder for the game's saves (XDG_DATA_HOME).</summary>
        public static string NewDataHome()
        {
            // A new GUID each call gives every game process an empty save folder, unless a caller
            // shares one.
            string folder = Path.Combine(Path.GetTempPath(), "ht2-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string SaveFile(string dataHome)
        {
            // The path where the game's save lands when XDG_DATA_HOME is this folder: the Storage
            // stub's container folder is named after the display name.
            return Path.Combine(dataHome, "Hurdle Turtle 2", "HT2savefile.sav");
        }

        /// <summary>Runs a scenario in a game process of its own, with that many pads and that data folder.</summary>
        public static void Play(Scenario scenario, int pads = 1, string dataHome = null)
        {
            // Runs the test assembly through dotnet, so TestGame.Main plays the scenario in a
            // process and game of its own.
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(typeof(TestGame).Assembly.Location);
            start.ArgumentList.Add(scenario.Method.DeclaringType.FullName + "." + scenario.Method.Name);
            start.ArgumentList.Add(pads.ToString());
            // Makes OpenAL Soft use its null backend, so no sound device is needed.
            start.Environment["ALSOFT_DRIVERS"] = "null";
            // Without a given folder, each run starts from no saved data.
            start.Environment["XDG_DATA_HOME"] = dataHome ?? NewDataHome();
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                // Both pipes are read asynchronously before waiting, so a child that writes much
                // output is not blocked on a full pipe.
                var output = process.StandardOutput.ReadToEndAsync();
                var errors = process.StandardError.ReadToEndAsync();
                // The wait is capped at 180000 ms, three minutes; on timeout the process tree is
                // killed and waited for, so ExitCode and the output can be read.
                bool ended = process.WaitForExit(180000);
                if (!ended) process.Kill(true);
                process.WaitForExit();
                // stderr carries the failure that Main printed.
                Assert.True(ended && process.ExitCode == 0,
                    scenario.Method.Name + (ended ? " failed:\n" : " timed out:\n") + errors.Result + output.Result);
            }
        }
    }
}
