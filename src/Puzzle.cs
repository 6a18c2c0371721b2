/*
 * Runs a picture-swap puzzle as a drawable game component: the chosen picture is cut into a
 * selectedWidth by selectedHeight grid, the tiles are shuffled, and the player taps two cells to
 * swap their tiles. Update switches between a completed state and a playing state. The completed
 * state records a finished result once and waits for Sliders.Go to start a new game. The playing
 * state counts tiles in place, advances the timer and handles taps. Many fields are static so
 * other screens can read or set them, such as the highscore slot passed through showKeyboard. Draw
 * renders the grid, a full-picture preview while the peek button is held, and the status message.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyAndroidGame
{
    public class Puzzle : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Grid size in columns and rows, replaced from Sliders when a new game starts; the
        /// highscore row used is selectedWidth - 3, so width 5 uses row 2.
        /// </summary>
        public static int selectedWidth = 5;
        public static int selectedHeight = 4;
        /// <summary>
        /// Vertical pixel shift of the grid, set to 800 / drop when a new picture is chosen; with
        /// Invert_c.X equal to 1, drop is 7 and offSet is 114.
        /// </summary>
        public static int offSet;
        /// <summary>
        /// Thickness in pixels of the black frame drawn around misplaced tiles.
        /// </summary>
        public static int lineWidth;
        public static bool choosePic = false;
        public static bool seePic = false;
        /// <summary>
        /// Starts true so the first Update waits for Sliders.Go instead of reading a map that has
        /// not been built.
        /// </summary>
        public static bool completed = true;
        /// <summary>
        /// True while the finished grid shows its result message and waits for a tap.
        /// </summary>
        public static bool solved = false;
        public static bool showHighscore = false;
        /// <summary>
        /// Cleared at the start of every Update and set again when a tap lands on a cell.
        /// </summary>
        public static bool hitPiece = false;

        /// <summary>
        /// Keeps the result recording in the completed branch from running more than once per game.
        /// </summary>
        bool gameSaved = false;

        /// <summary>
        /// Set by a tap on the result message; the next Update with no touches leaves the solved
        /// state.
        /// </summary>
        bool waitkeyboard = false;
        bool minuteAdded = false;
        
        /// <summary>
        /// Whether the finished time would enter the five-slot table; it chooses which message
        /// texture is drawn.
        /// </summary>
        bool newHighscore;

        /// <summary>
        /// One-pixel rectangles at the touch point: touchRect is scaled by Game1.Invert for the
        /// grid, touchRect_c by Game1.Invert_c for fixed-position buttons.
        /// </summary>
        Rectangle touchRect;
        Rectangle touchRect_c;

        Texture2D selectedTexture;
        Texture2D drawLine;

        public static puzzleMap myPuzzleMap;
        bool selected = false;
        bool failed = false;

        /// <summary>
        /// Tile ids already handed out by husselGame, used to reject duplicates.
        /// </summary>
        List<int> geplaatseIds;

        /// <summary>
        /// Path of the picture last loaded, so a new game reloads the texture only when the picture
        /// changed.
        /// </summary>
        string lastSelectedPic;

        /// <summary>
        /// The peek button and its pressed look.
        /// </summary>
        Object blok;
        Object blokover;
        /// <summary>
        /// Result message textures shown when the grid is solved.
        /// </summary>
        Object nameButton;
        Object noNameButton;

        /// <summary>
        /// Column and row of the cell picked by the first tap of a swap.
        /// </summary>
        int lastTouchX, lastTouchY;

        int piecesInPlace;
        /// <summary>
        /// TileID of the first tapped cell, written into the second tapped cell.
        /// </summary>
        int tileToMove;

        /// <summary>
        /// Elapsed play time; only its Seconds part is stored as the score, while whole minutes are
        /// counted in mins.
        /// </summary>
        public static TimeSpan gameTimer;
        /// <summary>
        /// Left at its default of zero, so assigning it clears gameTimer.
        /// </summary>
        TimeSpan reset;
        /// <summary>
        /// Set together by showKeyboard: the name-entry request, the highscore row and slot, and
        /// whether the slot already holds a beaten result.
        /// </summary>
        public static bool name;
        public static int Rowsave;
        public static int ColumnSave;
        public static bool regroup;

        /// <summary>
        /// Whole minutes of play, raised once per minute boundary and cleared at each new game.
        /// </summary>
        public static int mins;

        Random random;

        public Puzzle(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// Update calls this again when the picture changes, so the fixed textures are loaded again
        /// along with the new picture.
        /// </summary>
        protected override void LoadContent()
        {

            // Skipped when no picture is chosen, which keeps any texture already in
            // Tile.TileSetTexture.
            if (Sliders.selectedPic != null)
                Tile.TileSetTexture = Texture2D.FromFile(GraphicsDevice, Sliders.selectedPic);

            drawLine = Game.Content.Load<Texture2D>("line");
            selectedTexture = Game.Content.Load<Texture2D>("selected");
            blok = new Object(Game.Content.Load<Texture2D>("blok"));
            blokover = new Object(Game.Content.Load<Texture2D>("blok_over"));
            nameButton = new Object(Game.Content.Load<Texture2D>("TopMessage"));
            noNameButton = new Object(Game.Content.Load<Texture2D>("NoScore"));

            random = new Random();
           
            // Both message rectangles take their size from the NoScore texture and sit at the
            // origin, so both are tapped in the same area.
            nameButton.rect = new Rectangle(0, 0, noNameButton.texture.Width, noNameButton.texture.Height);
            noNameButton.rect = new Rectangle(0, 0, noNameButton.texture.Width, noNameButton.texture.Height);

            base.LoadContent();
           

        }
        public override void Update(GameTime gameTime)
        {

            // The minute is counted on the first frame of each new whole minute, and minuteAdded
            // blocks a recount until the seconds reach 59 again.
            if (gameTimer.Seconds == 0 && gameTimer.TotalMinutes >= 1 && !minuteAdded)
            {
                mins++;
                minuteAdded = true;
            }

            // Reopens counting: at 1:00 mins becomes 1, the other frames at 1:00 are blocked, the
            // flag clears at 1:59 and 2:00 counts again.
            if (gameTimer.Seconds == 59)
            {
                minuteAdded = false;
            }

            // Both flags describe only the current frame and are set again below if they still
            // apply.
            hitPiece = false;

            seePic = false;

            // Knoppen
            blok.rect = new Rectangle(1000, 0, 500, 80);

            #region Touch
            // Completed state: the grid is finished or no game has started yet.
            if (completed)
            {
                if (!gameSaved)
                {
                    // Only a finished grid records a result; before the first game piecesInPlace
                    // is 0, so this is skipped.
                    if (piecesInPlace == selectedWidth * selectedHeight)
                    {
                        // Highscore row for this grid width; the tab after it is marked selected.
                        int x = selectedWidth - 3;
                        HighScore.tab[x + 1].selected = true;
                        // The seconds were already copied to SaveHighscores.currentHighscore when
                        // the grid was solved, so the timer can be cleared.
                        gameTimer = reset;
                        // Scans the five slots in order and stops at the first empty slot (0:00)
                        // or the first one this result beats.
                        for (int z = 0; z < 5; z++)
                        {
                            if (SaveHighscores.data[x].Time[z] == 0 && SaveHighscores.data[x].minutes[z] == 0)
                            {
                                showKeyboard(x, z, false);
                                break;
                            }
                            // Ranks by minutes first, then seconds: 2:10 beats 2:30 but not 1:50.
                            if (mins < SaveHighscores.data[x].minutes[z] || mins == SaveHighscores.data[x].minutes[z] && SaveHighscores.currentHighscore < SaveHighscores.data[x].Time[z])
                            {
                                showKeyboard(x, z, true);
                                break;
                            }                                
                        }
                        // Set even when no slot qualifies, so the table is checked once per
                        // finished game.
                        gameSaved = true;
                      
                    }
                }
                Game1.base_width = 1280;
                Game1.base_height = 800;
                // Starts a new game with the slider settings; Sliders.Go is cleared below, so this
                // runs once per request.
                if (Sliders.Go)
                {
                    selectedWidth = Sliders.selectedSliderWidth;
                    selectedHeight = Sliders.selectedSliderHeight;
                    if (Sliders.selectedPic != lastSelectedPic)
                    {
                        // A larger Invert_c.Y gives a smaller drop and a larger offSet; at
                        // Invert_c.Y of 1.25, drop is 7, the same as when Invert_c.X is 1.
                        float drop;
                        if (Game1.Invert_c.X == 1)
                            drop = 7.0f;
                        else
                            drop = 7 / (Game1.Invert_c.Y / 1.25f);
                        offSet = (int)(800 / drop);
                    
                        lastSelectedPic = Sliders.selectedPic;
                        lineWidth = 2;
                        // Loads the newly picked picture into Tile.TileSetTexture.
                        LoadContent();
                   
                       
                    }
                    
                    // Source tile size comes from integer division: a 1000 by 603 picture in a 5
                    // by 4 grid gives 200 by 150 source tiles.
                    Tile.TileWidth = Tile.TileSetTexture.Width / selectedWidth;
                    Tile.TileHeight = Tile.TileSetTexture.Height / selectedHeight;
                    // Cells always fill a 1280 by 800 area, so a 5 by 4 grid draws 256 by 200
                    // cells.
                    Tile.drawWidth = 1280 / selectedWidth;
                    Tile.drawHeight = 800 / selectedHeight;
                   
                    Game1.base_width = 1280;
                    // The height grows by offSet so the shifted grid fits.
                    Game1.base_height = 800 + offSet;
                    mins = 0;
                    newHighscore = false;
                    // A fresh map is built before husselGame fills in its rects and ids.
                    myPuzzleMap = new puzzleMap();
                    husselGame();
                    gameSaved = false;
                    completed = false;
                    Sliders.Go = false;
                    lastTouchX = 0;
                    lastTouchY = 0;
                } 
            }
            else
            {
               
               // Playing state: the count starts full and loses one for each misplaced tile, so 3
               // misplaced tiles in a 5 by 4 grid show 17.
               piecesInPlace = selectedWidth * selectedHeight;

                for (int i = 0; i < selectedHeight; i++)
                {
                    for (int j = 0; j < selectedWidth; j++)
                    {
                        if (myPuzzleMap.Rows[i].Columns[j].TileID != myPuzzleMap.Rows[i].Columns[j].OriginalID)
                        {
                            completed = false;
                            piecesInPlace--;
                        }
                    }
                }
                // All tiles match: the grid is solved and the timer stops advancing.
                if (piecesInPlace == selectedWidth * selectedHeight)
                {
                    solved = true;
                    // Seconds and minutes are stored separately, matching how the table compares
                    // them.
                    SaveHighscores.currentHighscore = gameTimer.Seconds;
                    SaveHighscores.currentMinutes = mins;
                    // Uses the same ranking as the recording loop, but only to choose which
                    // message is shown.
                    int n = selectedWidth - 3;
                    for (int m = 0; m < 5; m++)
                    {
                        if (mins < SaveHighscores.data[n].minutes[m] || mins == SaveHighscores.data[n].minutes[m] && SaveHighscores.currentHighscore < SaveHighscores.data[n].Time[m])
                        {
                            newHighscore = true;
                            break;
                        }
                        if (SaveHighscores.data[n].Time[m] == 0 && SaveHighscores.data[n].minutes[m] == 0)
                        {
                            newHighscore = true;
                            break;
                        }
                    }
                    // A press on the message area arms waitkeyboard.
                    TouchCollection touches = TouchPanel.GetState();

                    foreach (TouchLocation tl in touches)
                    {
                        if (tl.State == TouchLocationState.Pressed)
                        {
                            Vector2 v = new Vector2(tl.Position.X * Game1.Invert_c.X, tl.Position.Y * Game1.Invert_c.Y);
                            touchRect_c = new Rectangle((int)v.X, (int)v.Y, 1, 1);
                            if (touchRect_c.Intersects(nameButton.rect))
                            {
                                Audio.completePlayed = false;
                                waitkeyboard = true;
                                showHighscore = true;
                            }
                            else
                                if (touchRect_c.Intersects(noNameButton.rect))
                                {
                                    Audio.completePlayed = false;
                                    waitkeyboard = true;
                                    showHighscore = true;
                                }
                        }
                    }
                    // Waits for a frame with no touches before switching to completed, where the
                    // next Update records the result.
                    if (waitkeyboard && touches.Count == 0)
                    {
                        completed = true;
                        solved = false;
                        waitkeyboard = false;
                    }

                }
                else
                    gameTimer += gameTime.ElapsedGameTime;

                // Read again in every playing frame, including solved ones, where the !solved test
                // blocks swaps.
                TouchCollection touches2 = TouchPanel.GetState();

                foreach (TouchLocation tl in touches2)
                {
                    // The !completed test matters because the solved branch above may have just
                    // set completed in this frame.
                    if (tl.State == TouchLocationState.Pressed && !completed)
                    {
                        // Grid hits use Game1.Invert, while buttons use Game1.Invert_c.
                        Vector2 v = new Vector2(tl.Position.X * Game1.Invert.X, tl.Position.Y * Game1.Invert.Y);
                        touchRect = new Rectangle((int)v.X, (int)v.Y, 1, 1);

                        bool found = false;
                        for (int i = 0; i < selectedHeight; i++)
                        {
                            for (int j = 0; j < selectedWidth; j++)
                            {

                                // Taps are ignored once an earlier touch in this frame hit the
                                // peek button, or once the grid is solved.
                                if (touchRect.Intersects(myPuzzleMap.Rows[i].Columns[j].Rect) && !seePic && !solved)
                                {
                                    // Second tap: swaps the ids of the two cells and clears the
                                    // highlight; tapping the same cell again writes its own id
                                    // back, so nothing changes.
                                    if (selected)
                                    {
                                        myPuzzleMap.Rows[lastTouchY].Columns[lastTouchX].selected = false;
                                        int swap = myPuzzleMap.Rows[i].Columns[j].TileID;
                                        myPuzzleMap.Rows[i].Columns[j].TileID = tileToMove;
                                        myPuzzleMap.Rows[lastTouchY].Columns[lastTouchX].TileID = swap;
                                        selected = false;
                                        found = true;
                                        hitPiece = true;
                                        break;
                                    }

                                    // First tap: remembers the id and position and highlights the
                                    // cell.
                                    tileToMove = myPuzzleMap.Rows[i].Columns[j].TileID;
                                    selected = true;
                                    myPuzzleMap.Rows[i].Columns[j].selected = true;
                                    lastTouchX = j;
                                    lastTouchY = i;
                                    found = true;
                                    hitPiece = true;
                                    break;

                                }

                            }
                            // Also stops the row loop, so one press changes at most one cell.
                            if (found)
                                break;
                        }
                    }
                    // Moved touches count while playing, so holding a finger on the peek button
                    // keeps the picture shown; seePic was cleared at the top of Update.
                    if ((tl.State == TouchLocationState.Pressed || (tl.State == TouchLocationState.Moved && !completed)))
                    {
                        Vector2 v = new Vector2(tl.Position.X * Game1.Invert_c.X, tl.Position.Y * Game1.Invert_c.Y);
                        touchRect_c = new Rectangle((int)v.X, (int)v.Y, 1, 1);
                        if (touchRect_c.Intersects(blok.rect))
                        {
                            seePic = true;
                        }
                    }

                }
               #endregion
            }

            
        }
        /// <summary>
        /// Raises name and stores in static fields the highscore row x, the slot y and whether an
        /// existing entry is replaced.
        /// </summary>
        public void showKeyboard(int x, int y, bool replace)
        {
            regroup = replace;
            Rowsave = x;
            ColumnSave = y;
            name = true;
        }
        /// <summary>
        /// Gives each cell a screen rect and a distinct random TileID, drawing again until an
        /// unused id comes up, so draws take longer as the grid fills; OriginalID is not touched.
        /// </summary>
        public void husselGame()
        {
            geplaatseIds = new List<int>();

            for (int i = 0; i < selectedHeight; i++)
            {
                for (int j = 0; j < selectedWidth; j++)
                {
                    // Rects include offSet so hit tests and drawing line up with the shifted grid.
                    myPuzzleMap.Rows[i].Columns[j].Rect =
                        new Rectangle(Tile.drawWidth * j, offSet + Tile.drawHeight * i, 1280 / selectedWidth, 800 / selectedHeight);

                    // Runs once unless a duplicate drops k to -1; the k++ then brings it back to 0
                    // and the loop draws again.
                    for (int k = 0; k < 1; k++)
                    {

                        // random.Next(n) returns 0 to n-1, so a 5 by 4 grid uses ids 0 to 19.
                        int tileId = random.Next(selectedHeight * selectedWidth);

                        foreach (int id in geplaatseIds)
                        {
                            if (tileId == id)
                            {
                                failed = true;
                                break;
                            }
                        }

                        if (!failed)
                        {
                            myPuzzleMap.Rows[i].Columns[j].TileID = tileId;
                            geplaatseIds.Add(tileId);
                        }
                        else
                            k--;

                        // Cleared after every pass so a rejected draw does not block the next one.
                        failed = false;
                    }
                }
            }

        }

        public override void Draw(GameTime gameTime)
        {

            // Grid view: each cell draws its current tile's part of the picture into the cell's
            // fixed rect.
            if (!completed && !seePic)
            {
                for (int i = 0; i < selectedHeight; i++)
                {
                    for (int j = 0; j < selectedWidth; j++)
                    {
                        Game1.spriteBatch.Draw(Tile.TileSetTexture, myPuzzleMap.Rows[i].Columns[j].Rect, Tile.GetSourceRectangle(myPuzzleMap.Rows[i].Columns[j].TileID), Color.White);
                        if (myPuzzleMap.Rows[i].Columns[j].selected)
                            Game1.spriteBatch.Draw(selectedTexture, myPuzzleMap.Rows[i].Columns[j].Rect, Color.White);

                        // Misplaced tiles get four black edges lineWidth thick along the inside of
                        // the cell: top, bottom, left and right.
                        if (myPuzzleMap.Rows[i].Columns[j].TileID != myPuzzleMap.Rows[i].Columns[j].OriginalID)
                        {
                            Game1.spriteBatch.Draw(drawLine, new Rectangle(j * Tile.drawWidth, offSet + i * Tile.drawHeight, Tile.drawWidth, lineWidth), Color.Black);
                            Game1.spriteBatch.Draw(drawLine, new Rectangle(j * Tile.drawWidth, offSet + i * Tile.drawHeight + Tile.drawHeight - lineWidth, Tile.drawWidth, lineWidth), Color.Black);
                            Game1.spriteBatch.Draw(drawLine, new Rectangle(j * Tile.drawWidth, offSet + i * Tile.drawHeight, lineWidth, Tile.drawHeight), Color.Black);
                            Game1.spriteBatch.Draw(drawLine, new Rectangle(j * Tile.drawWidth + Tile.drawWidth - lineWidth, offSet + i * Tile.drawHeight, lineWidth, Tile.drawHeight), Color.Black);
                        }
                    }
                }
            }
            else
                if (seePic && !completed)
                {
                    // Peek view: the whole picture scaled to 1280 by 800 below the offset, with
                    // the pressed button drawn by the fixed-position batch.
                    Game1.spriteBatch.Draw(Tile.TileSetTexture, new Rectangle(0, offSet, 1280, 800), Color.White);
                    Game1.spriteBatch_constant.Draw(blokover.texture, blok.rect, Color.White);
                }
            #region GameMessage
            // && binds before ||, so the counter shows while playing an unsolved grid or while
            // peeking.
            if (!completed && !solved || seePic)
            {
                Game1.spriteBatch_constant.DrawString(Game1.aharoni,
                    "Pieces in place: \n" +
                    piecesInPlace, new Vector2(0, 0), Color.White, 0, new Vector2(0, 0), 1.0f,
                    SpriteEffects.None, 0);
                // While peeking, the pressed button drawn above stays on top.
                if (!seePic)
                    Game1.spriteBatch_constant.Draw(blok.texture, blok.rect, Color.White);
            }
            else
                if (solved)
                {
                    // Both textures are drawn into nameButton.rect, the same area that is tested
                    // for taps.
                    if (newHighscore)
                        Game1.spriteBatch_constant.Draw(nameButton.texture, nameButton.rect, Color.White);
                    else
                        Game1.spriteBatch_constant.Draw(noNameButton.texture, nameButton.rect, Color.White);

                    Game1.spriteBatch_constant.DrawString(Game1.aharoni, "SOLVED!", new Vector2(0, 0), Color.White, 0, new Vector2(0, 0), 1.0f,
                                        SpriteEffects.None, 0);
                }
            #endregion

            

        }
    }
}
