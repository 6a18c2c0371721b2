using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyAndroidGame
{
    /// <summary>
    /// The main game: full screen in landscape, with the puzzle, menu, highscore and sound
    /// components. Everything is laid out for 1280x800 and scaled to the screen.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        public static SpriteBatch spriteBatch;
        /// <summary>Draws the fixed 1280x800 overlay (buttons, messages) on top of the grid.</summary>
        public static SpriteBatch spriteBatch_constant;
        public static SpriteFont aharoni;
        /// <summary>Size of the grid batch's space; Puzzle makes it taller while a game runs.</summary>
        public static int base_width = 1280, base_height = 800;
        /// <summary>Screen pixel to the grid batch's space (Invert) and to the overlay's (Invert_c).</summary>
        public static Vector2 Invert, Invert_c;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
            Content.RootDirectory = "Content";

            // Puzzle reads the touch panel before the others: its tile tap wants the Pressed state
            // that the first read of a frame gets.
            Components.Add(new Puzzle(this));
            Components.Add(new Audio(this));
            Components.Add(new HighScore(this));
            Components.Add(new Sliders(this));
            Components.Add(new SaveHighscores(this));
            Components.Add(new FrameRateCounter(this));
        }

        protected override void Initialize()
        {
            // Full screen only once the game is set up: asked for earlier, SDL keeps drawing at
            // the first window size where no window manager runs.
            base.Initialize();
            graphics.IsFullScreen = true;
            graphics.ApplyChanges();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteBatch_constant = new SpriteBatch(GraphicsDevice);
            aharoni = Content.Load<SpriteFont>("aharoni");
            base.LoadContent();
        }

        void SetScale()
        {
            Vector2 screen = new Vector2(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            Invert = new Vector2(base_width, base_height) / screen;
            Invert_c = new Vector2(1280, 800) / screen;
        }

        protected override void Update(GameTime gameTime)
        {
            SetScale();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            SetScale();
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, Matrix.CreateScale(1 / Invert.X, 1 / Invert.Y, 1));
            spriteBatch_constant.Begin(SpriteSortMode.Deferred, null, null, null, null, null, Matrix.CreateScale(1 / Invert_c.X, 1 / Invert_c.Y, 1));
            base.Draw(gameTime);
            spriteBatch.End();
            spriteBatch_constant.End();
        }
    }
}
