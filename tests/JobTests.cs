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

        [Fact]
        public void StartShowsTheMenuAndMakesTheHighscoreFile()
        {
            Assert.Contains("<string>no name</string>", Phone.FirstStartFile);
            Assert.Contains("<string>12x12</string>", Phone.FirstStartFile);
            Assert.NotEqual(Rectangle.Empty, Sliders.button[1].rect);
        }

        [Fact]
        public void QuitEndsTheProgram()
        {
            bool exiting = false;
            EventHandler<ExitingEventArgs> quit = (sender, args) => exiting = true;
            Phone.Game.Exiting += quit;
            Phone.Tap(600, 600);
            Phone.Game.Exiting -= quit;
            Assert.True(exiting);
        }
    }
}
