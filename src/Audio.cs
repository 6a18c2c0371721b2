using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace MyAndroidGame
{
    /// <summary>
    /// Plays the "complete" sound once per solved game and a tap sound on every frame in which
    /// Puzzle hit a tile. Puzzle clears completePlayed when the solved screen is left.
    /// </summary>
    public class Audio : GameComponent
    {
        public static bool completePlayed;

        SoundEffect complete;
        SoundEffect tap;

        public Audio(Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            complete = Game.Content.Load<SoundEffect>("complete");
            tap = Game.Content.Load<SoundEffect>("tap");
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // Puzzle clears completePlayed on the tap that opens the highscores, while solved is
            // still set until the finger is lifted.
            if (Puzzle.solved && !Puzzle.showHighscore && !completePlayed)
            {
                complete.Play();
                completePlayed = true;
            }
            if (Puzzle.hitPiece)
                tap.Play();
        }
    }
}
