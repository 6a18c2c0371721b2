/*
 * Plays each menu job on the one shared Game through Phone: it sends touches at screen
 * coordinates, runs frames, then reads the static state of Puzzle, Sliders, HighScore and
 * SaveHighscores. Because that state is static and lives across tests, the constructor puts every
 * test back on the menu first, and Phone turns off parallel runs. Highscore tests seed table
 * data[0], the 3x3 table, with known times and names so each move can be traced.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace MyAndroidGame.Tests
{
    /// <summary>Each job from the main menu, touched as a player would.</summary>
    public class JobTests
    {
        public JobTests()
        {
            // Every test starts on the main menu.
            Phone.Start();
            // The flags are written through Do so they change on the game thread between frames,
            // and one frame then lets every component see them before the first touch.
            Phone.Do(() =>
            {
                Puzzle.completed = true;
                Puzzle.solved = false;
                Puzzle.showHighscore = false;
                Puzzle.choosePic = false;
                Puzzle.name = false;
            });
            Phone.Frames(1);
        }

        /// <summary>
        /// Needs exactly five pairs; names p0 to p4 show where each entry ends up.
        /// </summary>
        static SaveHighscores.HighScore Table(params (int minutes, int seconds)[] slots)
        {
            SaveHighscores.HighScore table = new SaveHighscores.HighScore(5);
            for (int z = 0; z < 5; z++)
            {
                table.Level[z] = "3x3";
                table.PlayerName[z] = "p" + z;
                (table.minutes[z], table.Time[z]) = slots[z];
            }
            return table;
        }

        /// <summary>
        /// Times ascend: 0:10, 0:20, 1:05, 2:00, 3:10.
        /// </summary>
        static SaveHighscores.HighScore FullTable() => Table((0, 10), (0, 20), (1, 5), (2, 0), (3, 10));

        [Fact]
        public void StartShowsTheMenuAndMakesTheHighscoreFile()
        {
            // The file is read after the first two frames, so these show defaults were written, up
            // to the 12x12 table.
            Assert.Contains("<string>no name</string>", Phone.FirstStartFile);
            Assert.Contains("<string>12x12</string>", Phone.FirstStartFile);
            Assert.NotEqual(Rectangle.Empty, Sliders.button[1].rect);
        }

        [Fact]
        public void PickImageReturnsThePictureAndACancelLeavesTheMenu()
        {
            // The empty answer cancels the chooser, leaving choosePic false.
            Phone.Pick("");
            Assert.False(Puzzle.choosePic);
            Phone.Pick(Phone.Picture);
            Assert.True(Puzzle.choosePic);
            Assert.Equal(Phone.Picture, Sliders.selectedPic);
        }

        [Fact]
        public void DraggingTheBallSetsTheGridSize()
        {
            Phone.Pick(Phone.Picture);
            // difCount stays width minus 2 in both readings: 12 gives 10, 4 gives 2.
            Phone.Touch(TouchLocationState.Pressed, 300, 450);
            Phone.Touch(TouchLocationState.Moved, 1050, 450);
            Assert.Equal((12, 12, 10), (Sliders.selectedSliderWidth, Sliders.selectedSliderHeight, Sliders.difCount));
            Phone.Touch(TouchLocationState.Moved, 450, 450);
            Assert.Equal((4, 2), (Sliders.selectedSliderWidth, Sliders.difCount));
            Phone.Touch(TouchLocationState.Moved, 300, 450);
            Phone.Touch(TouchLocationState.Released, 300, 450);
            Assert.Equal(3, Sliders.selectedSliderWidth);
        }

        [Fact]
        public void PlayCutsAndShufflesTheNewlyPickedPicture()
        {
            Texture2D before = Tile.TileSetTexture;
            // A fresh file name gives a path no earlier test picked.
            string copy = Path.Combine(Phone.Files, Guid.NewGuid() + ".png");
            File.Copy(Phone.Picture, copy);
            Phone.Play(copy);
            Assert.False(Puzzle.completed);
            Assert.NotSame(before, Tile.TileSetTexture);
            // Shuffling moves tiles but keeps the set: IDs 0 to 8 each appear once.
            Assert.Equal((30, 30), (Tile.TileWidth, Tile.TileHeight));
            Assert.Equal(Enumerable.Range(0, 9), Puzzle.myPuzzleMap.Rows.SelectMany(row => row.Columns).Select(cell => cell.TileID).Order());
        }

        [Fact]
        public void TwoTapsSwapTwoTilesAndTappingTheMarkedTileAgainClearsIt()
        {
            Phone.Play(Phone.Picture);
            MapCell first = Puzzle.myPuzzleMap.Rows[0].Columns[0], second = Puzzle.myPuzzleMap.Rows[1].Columns[2];
            (int firstId, int secondId) = (first.TileID, second.TileID);
            // The second tap on the marked cell clears it without a swap; then tapping two cells
            // swaps their IDs and clears the mark.
            Phone.Tap(Phone.Cell(0, 0));
            Assert.True(first.selected);
            Phone.Tap(Phone.Cell(0, 0));
            Assert.Equal((false, firstId), (first.selected, first.TileID));
            Phone.Tap(Phone.Cell(0, 0));
            Phone.Tap(Phone.Cell(1, 2));
            Assert.Equal((false, secondId, firstId), (first.selected, first.TileID, second.TileID));
        }

        [Fact]
        public void HoldingThePeekButtonShowsTheWholePicture()
        {
            Phone.Play(Phone.Picture);
            // The peek button at (1100, 40) is held over two more frames; lifting the finger hides
            // the picture again.
            Phone.Touch(TouchLocationState.Pressed, 1100, 40);
            Phone.Frames(2);
            Assert.True(Puzzle.seePic);
            Phone.Touch(TouchLocationState.Released, 1100, 40);
            Assert.False(Puzzle.seePic);
        }

        [Fact]
        public void SolvingPlaysTheCompleteSoundOnceAndTheMessageLeadsToTheHighscores()
        {
            Phone.Solve(0, 30);
            Assert.True(Puzzle.solved);
            Assert.True(Audio.completePlayed);
            Phone.LeaveSolved();
            // completePlayed is cleared on leaving, so the next solved game plays the sound again.
            Assert.Equal((true, true, false, false), (Puzzle.showHighscore, Puzzle.completed, Puzzle.solved, Audio.completePlayed));
        }

        [Theory]
        [InlineData(1, 3, 2)]
        [InlineData(1, 30, 3)]
        [InlineData(0, 59, 2)]
        [InlineData(4, 0, -1)]
        public void AResultTakesTheFirstSlotItIsFasterThan(int minutes, int seconds, int slot)
        {
            // With FullTable, 1:03 beats 1:05 and takes slot 2, 1:30 beats 2:00 and takes slot 3,
            // 0:59 beats 1:05 but not 0:20 so takes slot 2, and 4:00 beats none, so no name is
            // asked.
            Phone.Do(() => SaveHighscores.data[0] = FullTable());
            Phone.Solve(minutes, seconds);
            Phone.LeaveSolved();
            Assert.Equal(slot >= 0, Puzzle.name);
            if (slot >= 0)
                Assert.Equal((0, slot, true), (Puzzle.Rowsave, Puzzle.ColumnSave, Puzzle.regroup));
        }

        [Fact]
        public void ANewHighscoreTakesANameOnTheKeyboardAndIsSavedInItsSlot()
        {
            // The 0:30 result lands in slot 1, the first 0:00 slot, and p2 to p4 stay in place,
            // unlike the shift a full table gets.
            Phone.Do(() => SaveHighscores.data[0] = Table((0, 10), (0, 0), (0, 0), (0, 0), (0, 0)));
            Phone.Solve(0, 30);
            Phone.LeaveSolved();
            // Taps at x 195 and 305 hit keys A and B, from x 145 and 255 in row y 500; (1075, 745)
            // hits OK at (1025, 700).
            Phone.Tap(195, 545);
            Phone.Tap(305, 545);
            Phone.Tap(1075, 745);
            Assert.False(Puzzle.name);
            Assert.Equal(["p0", "AB", "p2", "p3", "p4"], SaveHighscores.data[0].PlayerName);
            // Emptying data and loading again shows the name reached highscores.txt, not just
            // memory.
            Phone.Do(() =>
            {
                SaveHighscores.data = new SaveHighscores.HighScore[10];
                Phone.Game.Components.OfType<SaveHighscores>().Single().loadGame();
            });
            Assert.Equal("AB", SaveHighscores.data[0].PlayerName[1]);
        }

        [Fact]
        public void SaveGameShiftsTheLowerSlotsDownOnlyWhenRegrouping()
        {
            Phone.Do(() =>
            {
                SaveHighscores.data[0] = FullTable();
                (SaveHighscores.currentName, SaveHighscores.currentMinutes, SaveHighscores.currentHighscore) = ("NEW", 0, 15);
                SaveHighscores.saveGame(0, 1, true);
            });
            // The 0:15 entry goes in at slot 1; p1 to p3 move down one and p4 (3:10) drops off.
            Assert.Equal(["p0", "NEW", "p1", "p2", "p3"], SaveHighscores.data[0].PlayerName);
            Assert.Equal([10, 15, 20, 5, 0], SaveHighscores.data[0].Time);
            Assert.Equal([0, 0, 0, 1, 2], SaveHighscores.data[0].minutes);
            Phone.Do(() =>
            {
                SaveHighscores.currentName = "X";
                // Without regrouping, only slot 1 is overwritten: NEW becomes X and the rest stay.
                SaveHighscores.saveGame(0, 1, false);
            });
            Assert.Equal(["p0", "X", "p1", "p2", "p3"], SaveHighscores.data[0].PlayerName);
        }

        [Fact]
        public void TheHighscoresButtonShowsATableByItsTabAndBackLeadsToTheMenu()
        {
            // Tab 5 starts at x 512, so x 572 falls inside it; Back at (1180, 760) lies in the
            // button from (1080, 720).
            Phone.Tap(1000, 600);
            Assert.True(Puzzle.showHighscore);
            Phone.Tap(4 * 128 + 60, 30);
            Assert.Equal([5], Enumerable.Range(1, 10).Where(i => HighScore.tab[i].selected));
            Phone.Tap(1180, 760);
            Assert.False(Puzzle.showHighscore);
            Assert.NotEqual(Rectangle.Empty, Sliders.button[1].rect);
        }

        [Fact]
        public void QuitEndsTheProgram()
        {
            bool exiting = false;
            // The handler is removed again because the Game is shared by all tests.
            EventHandler<ExitingEventArgs> quit = (sender, args) => exiting = true;
            Phone.Game.Exiting += quit;
            // With no picture picked, (600, 600) is Quit; Phone.Play taps the same point after a
            // pick to start a game.
            Phone.Tap(600, 600);
            Phone.Game.Exiting -= quit;
            Assert.True(exiting);
        }
    }
}
