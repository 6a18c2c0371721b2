/*
 * Runs the menu shown while Puzzle.completed is set. It has a main screen with Pick image,
 * Highscores and Quit buttons, and, when Puzzle.choosePic is set, a size slider with a Play
 * button. Update pulses the button scale, rebuilds hit rectangles for whichever screen is showing,
 * and lets a touch drag the slider ball. It maps the ball's X to a grid size from 3 to 12 and a
 * difficulty index from 1 to 10. The results go out through the static fields Go,
 * selectedSliderWidth, selectedSliderHeight and difCount. Draw calls Game1.spriteBatch without
 * Begin or End, so a batch must already be open.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyAndroidGame
{
    public class Sliders : DrawableGameComponent
    {
		private Object sliderBallHeight;
		private Object sliderBall;
		private Object startblok;
		private Object pickblok;
		private Texture2D SliderLine,bg;
		/// <summary>
		/// Slot 0 is never read or set, because every loop here starts at 1. The menu buttons are 1
		/// Pick image, 2 Highscores and 3 Quit.
		/// </summary>
		public static  Button[] button = new Button[4];
		public static  Button playButton;
		private float sliderBallRotation = 0f,buttonScale = 1f;
		public static bool pickscreen= true, difscreen;
		/// <summary>
		/// Update always sets both to the same value, from 3 to 12, based on the slider position.
		/// </summary>
		public static int selectedSliderWidth, selectedSliderHeight;
		public static bool Go;
		/// <summary>
		/// gr and sh say whether the pulsing button scale is currently growing or shrinking.
		/// </summary>
		private bool gr = true;
		private bool sh;
		private bool touching;
		private bool touchingWidth;
		private bool picselected;
		private Rectangle sliderBallWidthRect, sliderBallHeightRect, touchRect, startRect;
		public static String selectedPic;
		private Android.Content.Intent imageintent;
		
		private Texture2D testR;

		public static int difCount;

		private Texture2D diffMessage;
		
		
    	public Sliders(Game game)
            : base(game)
        {
            
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
			testR = Game.Content.Load<Texture2D> ("blok");

			diffMessage = Game.Content.Load<Texture2D>("DiffMessage");


			playButton = new Button();
			playButton.texture = Game.Content.Load<Texture2D>("Playbutton_R");
			playButton.position = new Vector2(600,600);
			playButton.center = new Vector2(playButton.texture.Width/2,playButton.texture.Height/2);

			button [1].position = new Vector2 (1000, 200);

			button [2].position = new Vector2 (1000, 600);

			button [3].position = new Vector2 (600, 600);

			button[1].texture = Game.Content.Load<Texture2D>("Pickimage_R");
			button[2].texture = Game.Content.Load<Texture2D>("Highscores_R1");
			button[3].texture = Game.Content.Load<Texture2D>("QuitGame_R1");


			playButton.color = Color.White;

			button [1].color = Color.White;

			button [2].color = Color.White;

			button [3].color = Color.White;

			bg = Game.Content.Load<Texture2D>("Background_R");
			SliderLine = Game.Content.Load<Texture2D>("Slider");
			sliderBallHeight = new Object(Game.Content.Load<Texture2D>("bol"));
			sliderBallHeight.position = new Vector2(300,530);
			sliderBall = new Object(Game.Content.Load<Texture2D>("bol"));
			sliderBall.position = new Vector2(300,450);


			startblok = new Object(Game.Content.Load<Texture2D>("QuitGame_R1"));
			startblok.position = new Vector2(500,300);
			
			pickblok = new Object(Game.Content.Load<Texture2D>("Pickimage_R"));
			pickblok.position = new Vector2(500,300);


			for (int i = 1; i < button.Length; i++) {
					button[i].center = new Vector2 (button [i].texture.Width / 2, button [i].texture.Height / 2);
			}


            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {


			// The scale grows by 0.002 per update from 1.0 until it reaches 1.1, then shrinks
			// back. Each half-cycle therefore takes about 50 updates.
			if (buttonScale <= 1.0f) {
				sh = false;
				gr=true;
			} else if(buttonScale >= 1.1f){
				gr=false;
				sh=true;
			}
			
			if(gr ==true)
			buttonScale +=0.002f;
			if(sh ==true)
			buttonScale -=0.002f;


			// The main-screen buttons get rectangles centred on their positions only when neither
			// the high-score view nor the size screen is showing. Otherwise Rectangle.Empty keeps
			// them from matching any touch.
			if (!Puzzle.showHighscore && !Puzzle.choosePic) {
				for (int i = 1; i < button.Length; i++)
					button[i].rect = new Rectangle((int)button[i].position.X - button[i].texture.Width / 2, (int)button[i].position.Y - button[i].texture.Height / 2, button[i].texture.Width, button[i].texture.Height);
			}

			else {
				for(int i = 1; i < button.Length;i++)
					button[i].rect = Rectangle.Empty;
			}

			// The Play button is hit-testable only on the size screen, the reverse of the main
			// buttons.
			if (!Puzzle.showHighscore && Puzzle.choosePic) {
				playButton.rect = new Rectangle((int)playButton.position.X - playButton.texture.Width / 2, (int)playButton.position.Y - playButton.texture.Height / 2, playButton.texture.Width, playButton.texture.Height);
			}


			else {
				playButton.rect = Rectangle.Empty;
			}


            TouchCollection touchCollection = TouchPanel.GetState();
            foreach (TouchLocation touch in touchCollection)
            {
				// touching still holds its value from the previous Update here, so the ball starts
				// following one frame after the press is found below. Each touch sets the ball's X
				// to the touch X scaled by Game1.Invert.X, clamped to the track from 300 to 1050.
				if(touching && Puzzle.choosePic){
					if(touchingWidth)
					{
						sliderBall.position.X = touch.Position.X * Game1.Invert.X;
						if(sliderBall.position.X <=300)
							sliderBall.position.X=300;
						else if(sliderBall.position.X >=1050)
							sliderBall.position.X=1050;
					}
					else
					{
						sliderBallHeight.position.X = touch.Position.X * Game1.Invert.X;
						if(sliderBallHeight.position.X <=300)
							sliderBallHeight.position.X=300;
						else if(sliderBallHeight.position.X >=1050)
							sliderBallHeight.position.X=1050;
					}

				}
            }
			
			// All press handling and size selection below runs only while Puzzle.completed is set.
			if (Puzzle.completed) {
				sliderBallWidthRect = new Rectangle((int)sliderBall.position.X - sliderBall.texture.Width / 2, (int)sliderBall.position.Y - sliderBall.texture.Height / 2, sliderBall.texture.Width, sliderBall.texture.Height);
				sliderBallHeightRect = new Rectangle((int)sliderBallHeight.position.X - sliderBallHeight.texture.Width / 2, (int)sliderBallHeight.position.Y - sliderBallHeight.texture.Height / 2, sliderBallHeight.texture.Width, sliderBallHeight.texture.Height);
				startRect = new Rectangle((int)startblok.position.X, (int)startblok.position.Y, pickblok.texture.Width, pickblok.texture.Height);

				foreach (TouchLocation touch in touchCollection) {
					
					// The touch is scaled into the same space as the button rectangles and becomes
					// a 2 by 2 rectangle so it can be tested with Intersects.
					Vector2 touchPosition = new Vector2 (touch.Position.X * Game1.Invert.X, touch.Position.Y * Game1.Invert.Y);
					
					touchRect = new Rectangle ((int)touchPosition.X, (int)touchPosition.Y, 2, 2);
					
					if (touch.State == TouchLocationState.Pressed || touch.State == TouchLocationState.Moved) {
						
						// Only the width ball sets touching. While touching is set, menu buttons
						// ignore touches so that dragging cannot press them.
						if (touchRect.Intersects (sliderBallWidthRect)) {
							touching = true;
							touchingWidth = true;
							
						} 
						
						
						else if (touchRect.Intersects (button[1].rect) && !touching){
							if(!Puzzle.choosePic)
							{
								if(!picselected)
								{
									imageintent = new Android.Content.Intent(Android.Content.Intent.ActionPick, Android.Provider.MediaStore.Images.Media.ExternalContentUri);
									imageintent.SetType("image/*");
									imageintent.AddCategory(Android.Content.Intent.CategoryOpenable);
									// This replaces the ActionPick given to the constructor, so
									// the chooser offers ActionGetContent for openable image
									// content.
									imageintent.SetAction(Android.Content.Intent.ActionGetContent);
									Game.Activity.StartActivityForResult(Android.Content.Intent.CreateChooser(imageintent, "Select Picture"),0);
					        		picselected = true;
								}
								
							}
							else
							{
								picselected =false;
								Go=true;
							}
						}
						
						else if (touchRect.Intersects (button[2].rect) && !touching)
						{
							// Once showHighscore is set, the next Update empties the main buttons'
							// rectangles.
							Puzzle.showHighscore = true;
							
						}
						else if (touchRect.Intersects (button[3].rect) && !touching)
						{
							Game.Exit();
						}
						
						else if (touchRect.Intersects (playButton.rect) && !touching)
						{
							Go=true;
						}

					}
					
					else {
						// A touch in any other state, such as a release, ends the drag and lets Pick
						// image open the chooser again.
						touching = false;
						picselected = false;
					}
				}
				
				// Each 75 pixels of ball X is one size step, and difCount is always size minus 2.
				// For example, X=610 falls in 600 to 675 and gives 7 by 7 with difCount 5. A
				// shared edge such as 450 matches the earlier branch, so it gets the smaller size.
				// Because the ball stays within 300 to 1050, one branch always matches.
				if ((int)sliderBall.position.X <= 375) {
					selectedSliderWidth = 3;
					selectedSliderHeight = 3;
					difCount=1;

				} else if ((int)sliderBall.position.X >= 375 && (int)sliderBall.position.X <= 450) {
					selectedSliderWidth = 4;
					selectedSliderHeight = 4;
					difCount=2;
				} else if ((int)sliderBall.position.X >= 450 && (int)sliderBall.position.X <= 525) {
					selectedSliderWidth = 5;
					selectedSliderHeight = 5;
					difCount=3;
				}
				
				else if ((int)sliderBall.position.X >= 525 && (int)sliderBall.position.X <= 600) {
					selectedSliderWidth= 6;
					selectedSliderHeight = 6;
					difCount=4;
				}
				
				else if ((int)sliderBall.position.X >= 600 && (int)sliderBall.position.X <= 675) {
					selectedSliderWidth = 7;
					selectedSliderHeight = 7;
					difCount=5;
				}
				
				else if ((int)sliderBall.position.X >= 675 && (int)sliderBall.position.X <= 750) {
					selectedSliderWidth = 8;
					selectedSliderHeight = 8;
					difCount=6;
				}
				
				else if ((int)sliderBall.position.X >= 750 && (int)sliderBall.position.X <= 825) {
					selectedSliderWidth= 9;
					selectedSliderHeight = 9;
					difCount=7;
				}
				
				else if ((int)sliderBall.position.X >= 825 && (int)sliderBall.position.X <= 900) {
					selectedSliderWidth = 10;
					selectedSliderHeight = 10;
					difCount=8;
				}
				
				else if ((int)sliderBall.position.X >= 900 && (int)sliderBall.position.X <= 975) {
					selectedSliderWidth= 11;
					selectedSliderHeight = 11;
					difCount=9;
				}
				
				else if ((int)sliderBall.position.X >= 975 && (int)sliderBall.position.X <= 1050) {
					selectedSliderWidth= 12;
					selectedSliderHeight = 12;
					difCount=10;
				}


			}
			
			// The rotation is in radians and follows the ball's X, so the ball spins as it is
			// dragged: 3 radians at X=300 and 10.5 at X=1050.
			sliderBallRotation = (sliderBall.position.X / 100);




            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {

			// Nothing of this component is drawn unless Puzzle.completed is set.
			if (Puzzle.completed) {
				
				
				Game1.spriteBatch.Draw (bg, new Vector2 (0, 0), Color.White);
				
				if (Puzzle.choosePic) {

					Game1.spriteBatch.Draw(diffMessage, new Vector2(200,200), Color.White);


					Game1.spriteBatch.Draw (SliderLine, new Vector2 (260, 350), Color.White);
					// The ball is drawn centered on its position, over its hit rectangle, and
					// rotated around its texture center.
					Game1.spriteBatch.Draw (sliderBall.texture, sliderBall.position, null, Color.White, sliderBallRotation, sliderBall.center, 1f, SpriteEffects.None, 0.0f);
					
					// The label is drawn in black 2 pixels down and right, then in white at the
					// exact spot, which gives a drop shadow 90 pixels above the ball.
					Game1.spriteBatch.DrawString (Game1.aharoni, "puzzel size: "+ selectedSliderWidth + " x "+ selectedSliderHeight, new Vector2 (sliderBallWidthRect.X+2, sliderBallWidthRect.Y - 90+2), Color.Black);
					Game1.spriteBatch.DrawString (Game1.aharoni, "puzzel size: "+ selectedSliderWidth + " x "+ selectedSliderHeight, new Vector2 (sliderBallWidthRect.X, sliderBallWidthRect.Y - 90), Color.White);
					
					
					// The Play button pulses with buttonScale around its texture centre, matching
					// the main buttons.
					Game1.spriteBatch.Draw(playButton.texture, playButton.position, null, playButton.color, playButton.rotation, playButton.center, buttonScale, SpriteEffects.None, 0.0f);
				
				
				
					
				} else {
					
					for(int i =1; i < button.Length;i++)
					
					Game1.spriteBatch.Draw (button [i].texture, button [i].position, null, button [i].color, button [i].rotation, button [i].center, buttonScale, SpriteEffects.None, 0.0f);

					Game1.spriteBatch.Draw(testR, playButton.rect, Color.White);
				}
			}
            base.Draw(gameTime);
        }
    }

	/// <summary>
	/// Inside MyAndroidGame, Object names this class rather than System.Object, because types in
	/// the enclosing namespace are found before those from using directives.
	/// </summary>
	internal class Object
	{
		public Vector2 position, center;
		public Texture2D texture;
		public Rectangle rect;

		public Object(Texture2D sprite)
		{
			texture = sprite;
			// Integer division floors odd sizes, so a 25-pixel-wide sprite gets a centre X of 12.
			// This centre is used as the draw origin.
			center = new Vector2(sprite.Width / 2, sprite.Height / 2);
		}


	}
}
