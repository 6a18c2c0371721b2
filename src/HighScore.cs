/*
 * Drives the highscore screen: touches are scaled into the fixed 1280x800 overlay space and
 * everything is drawn through Game1.spriteBatch_constant. It shares state through statics:
 * Puzzle's flags decide whether it runs and whether the keyboard shows, SaveHighscores holds the
 * tables and the name being typed, and the public tab array lets other components choose which
 * table opens. Each frame Update first adopts a tab selected elsewhere, then handles keys, tabs
 * and Back, and the OK key hands the typed name to SaveHighscores.saveGame for the slot Puzzle
 * recorded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyAndroidGame
{
    /// <summary>
    /// While Puzzle.showHighscore is set, shows the highscore table of one grid size, chosen by its
    /// tab, and, while Puzzle.name is set, the keyboard that takes the name for a new highscore.
    /// </summary>
    public class HighScore : DrawableGameComponent
    {
        /// <summary>
        /// One tab per grid size, index 1 (3x3) to 10 (12x12) as Sliders.difCount; index 0 is
        /// unused.
        /// </summary>
        public static tabs[] tab = new tabs[11];

        /// <summary>Keys A to Z, then the last key that ends the name.</summary>
        Key[] keys = new Key[27];
        Object back;
        Texture2D bg;
        /// <summary>
        /// Tab index of the table drawn; it starts at 1, the 3x3 table.
        /// </summary>
        int shown = 1;

        public HighScore(Game game)
            : base(game)
        {
        }

        protected override void LoadContent()
        {
            bg = Game.Content.Load<Texture2D>("Background_R");
            for (int i = 1; i < tab.Length; i++)
            {
                tab[i].texture = Game.Content.Load<Texture2D>("tab");
                // Tabs sit side by side 128 units apart, so tab 10 starts at x 1152.
                tab[i].position = new Vector2((i - 1) * 128, 0);
                tab[i].rect = new Rectangle((i - 1) * 128, 0, tab[i].texture.Width, tab[i].texture.Height);
            }
            // The keys stay below y 490: above that, down to 410, a touch would also reach the
            // slider ball that Sliders still tracks behind this screen.
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i].texture = Game.Content.Load<Texture2D>("key");
                keys[i].texturePressed = Game.Content.Load<Texture2D>("key_pressed");
                // Nine keys a row, 110 apart from x 145 and 100 apart from y 500: key 9 (J) is at
                // (145, 600), key 26 (OK) at (1025, 700).
                keys[i].position = new Vector2(145 + i % 9 * 110, 500 + i / 9 * 100);
                keys[i].rect = new Rectangle((int)keys[i].position.X, (int)keys[i].position.Y, keys[i].texture.Width, keys[i].texture.Height);
                keys[i].color = Color.White;
            }
            // Index 26 is the key that draws as OK and ends the name.
            keys[keys.Length - 1].lastKey = true;
            back = new Object(Game.Content.Load<Texture2D>("back"));
            back.rect = new Rectangle(1080, 720, back.texture.Width, back.texture.Height);
            base.LoadContent();
        }

        /// <summary>Shows tab i alone.</summary>
        void Select(int i)
        {
            shown = i;
            // Leaves exactly one of tabs 1 to 10 selected; index 0 is never touched.
            for (int j = 1; j < tab.Length; j++)
                tab[j].selected = j == i;
        }

        public override void Update(GameTime gameTime)
        {
            // A tab that Puzzle or SaveHighscores.saveGame selected takes over from the one shown.
            for (int i = 1; i < tab.Length; i++)
                if (tab[i].selected && i != shown)
                    Select(i);

            // The tab check above runs even while hidden, so a tab chosen elsewhere is already
            // shown when the screen opens.
            if (!Puzzle.showHighscore)
                return;

            // Pressed flags are rebuilt from this frame's touches, so a key lights only while a
            // finger is on it.
            for (int i = 0; i < keys.Length; i++)
                keys[i].pressed = false;

            foreach (TouchLocation touch in TouchPanel.GetState())
            {
                // On a 2560x1600 screen Invert_c is (0.5, 0.5), so a touch at (390, 1090) becomes
                // (195, 545), inside key A.
                Vector2 v = touch.Position * Game1.Invert_c;
                // A one-unit rectangle makes Intersects a point-in-rectangle test.
                Rectangle touchRect = new Rectangle((int)v.X, (int)v.Y, 1, 1);
                for (int i = 0; i < keys.Length; i++)
                {
                    if (!Puzzle.name || touch.State == TouchLocationState.Released || !touchRect.Intersects(keys[i].rect))
                        continue;
                    keys[i].pressed = true;
                    // Only the Pressed state types, so a held finger lights its key without
                    // repeating the letter.
                    if (touch.State != TouchLocationState.Pressed)
                        continue;
                    // Any other key i appends 'A' + i, so key 1 appends B; appending to a null
                    // name gives just the letter.
                    if (keys[i].lastKey)
                    {
                        // The name is cleared after saving so the next entry starts empty.
                        SaveHighscores.saveGame(Puzzle.Rowsave, Puzzle.ColumnSave, Puzzle.regroup);
                        SaveHighscores.currentName = null;
                        Puzzle.name = false;
                    }
                    else
                        SaveHighscores.currentName += (char)('A' + i);
                }
                if (touch.State != TouchLocationState.Pressed)
                    continue;
                // Tabs answer even during name entry; Back answers only when no name is being
                // typed, matching when it is drawn.
                for (int i = 1; i < tab.Length; i++)
                    if (touchRect.Intersects(tab[i].rect))
                        Select(i);
                if (!Puzzle.name && touchRect.Intersects(back.rect))
                {
                    Puzzle.showHighscore = false;
                    Puzzle.choosePic = false;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (!Puzzle.showHighscore)
                return;

            Game1.spriteBatch_constant.Draw(bg, Vector2.Zero, Color.Gray);
            for (int i = 1; i < tab.Length; i++)
            {
                Game1.spriteBatch_constant.Draw(tab[i].texture, tab[i].rect, tab[i].selected ? Color.White : Color.Gray);
                // Tab i is labelled for grid size i + 2: tab 1 reads 3x3, tab 10 reads 12x12.
                Game1.spriteBatch_constant.DrawString(Game1.aharoni, (i + 2) + "x" + (i + 2), tab[i].position + new Vector2(10, 10), Color.Black);
            }
            // Tabs count from 1 and data from 0, so tab 5 (7x7) shows data[4].
            SaveHighscores.HighScore table = SaveHighscores.data[shown - 1];
            // Seconds are padded to two digits: minutes 1 and Time 5 read 1:05.
            for (int z = 0; z < 5; z++)
                Game1.spriteBatch_constant.DrawString(Game1.aharoni, table.Level[z] + "   " + table.PlayerName[z] + "   " + table.minutes[z] + ":" + table.Time[z].ToString("00"), new Vector2(200, 100 + z * 60), Color.White);

            if (Puzzle.name)
            {
                Game1.spriteBatch_constant.DrawString(Game1.aharoni, "Name: " + SaveHighscores.currentName, new Vector2(200, 400), Color.Yellow);
                for (int i = 0; i < keys.Length; i++)
                {
                    Game1.spriteBatch_constant.Draw(keys[i].pressed ? keys[i].texturePressed : keys[i].texture, keys[i].rect, keys[i].color);
                    Game1.spriteBatch_constant.DrawString(Game1.aharoni, keys[i].lastKey ? "OK" : ((char)('A' + i)).ToString(), keys[i].position + new Vector2(30, 20), Color.Black);
                }
            }
            else
            {
                Game1.spriteBatch_constant.Draw(back.texture, back.rect, Color.White);
                Game1.spriteBatch_constant.DrawString(Game1.aharoni, "Back", new Vector2(back.rect.X + 20, back.rect.Y + 20), Color.Black);
            }
        }
    }
}
