using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MyAndroidGame.Tests
{
    /// <summary>
    /// The phone the tests play on: one Game1 for the whole run (MonoGame makes one graphics
    /// device a process), made and stepped on one thread and touched through the device stand-in.
    /// </summary>
    static class Phone
    {
        static readonly BlockingCollection<Action> steps = new BlockingCollection<Action>();
        public static readonly string Files = Directory.CreateTempSubdirectory().FullName;
        public static readonly string Picture = Path.GetFullPath("picture.png");
        public static Game1 Game;
        /// <summary>highscores.txt as the first start left it.</summary>
        public static string FirstStartFile;

        static Phone()
        {
            Environment.SetEnvironmentVariable("MYANDROIDGAME_FILES", Files);
            new Thread(() => { foreach (Action step in steps.GetConsumingEnumerable()) step(); }) { IsBackground = true }.Start();
        }

        /// <summary>Starts the game on the first call, as Activity1 does.</summary>
        public static void Start()
        {
            if (Game != null)
                return;
            Do(() =>
            {
                Microsoft.Xna.Framework.Game.Activity = new Activity1();
                Game = new Game1();
            });
            Frames(2);
            FirstStartFile = File.ReadAllText(Path.Combine(Files, "highscores.txt"));
        }

        public static void Do(Action step)
        {
            ExceptionDispatchInfo error = null;
            using ManualResetEventSlim done = new ManualResetEventSlim();
            steps.Add(() =>
            {
                try { step(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                done.Set();
            });
            done.Wait();
            error?.Throw();
        }

        public static void Frames(int count) => Do(() => { for (int i = 0; i < count; i++) Game.RunOneFrame(); });

        public static void Touch(TouchLocationState state, int x, int y)
        {
            Do(() => TouchScreen.Finger(state, x, y));
            Frames(2);
        }

        public static void Tap(int x, int y)
        {
            Touch(TouchLocationState.Pressed, x, y);
            Touch(TouchLocationState.Released, x, y);
        }

        public static void Tap((int X, int Y) at) => Tap(at.X, at.Y);

        /// <summary>Taps Pick image and answers the chooser; an empty answer cancels it.</summary>
        public static void Pick(string answer)
        {
            Console.SetIn(new StringReader(answer + "\n"));
            Tap(1000, 200);
        }

        /// <summary>Starts a game of the size the ball is set to on a picked picture.</summary>
        public static void Play(string picture)
        {
            Pick(picture);
            Tap(600, 600);
        }

        /// <summary>Screen point in the middle of the board's cell (row, column).</summary>
        public static (int, int) Cell(int row, int column) =>
            ((int)((column + 0.5f) * Tile.drawWidth / Game1.Invert.X), (int)((Puzzle.offSet + (row + 0.5f) * Tile.drawHeight) / Game1.Invert.Y));

        /// <summary>
        /// Plays a 3x3 game down to its last swap, sets the clock to minutes:seconds, makes the
        /// swap and taps the solved message.
        /// </summary>
        public static void Solve(int minutes, int seconds)
        {
            Play(Picture);
            Do(() =>
            {
                foreach (puzzleMap.MapRow row in Puzzle.myPuzzleMap.Rows)
                    foreach (MapCell cell in row.Columns)
                        cell.TileID = cell.OriginalID;
                Puzzle.myPuzzleMap.Rows[0].Columns[0].TileID = 1;
                Puzzle.myPuzzleMap.Rows[0].Columns[1].TileID = 0;
                Puzzle.mins = minutes;
                Puzzle.gameTimer = TimeSpan.FromSeconds(seconds);
            });
            Tap(Cell(0, 0));
            Tap(Cell(0, 1));
        }

        /// <summary>Taps the solved message and waits until the board is left.</summary>
        public static void LeaveSolved()
        {
            Tap(300, 100);
            Frames(2);
        }
    }
}
