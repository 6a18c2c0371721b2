/*
 * Measures frames per second by counting Draw calls and copying that count into the shared static
 * frameRate each time a full second of update time has built up.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyAndroidGame
{
	public class FrameRateCounter : DrawableGameComponent
	{
		int frameCounter = 0;
		public static int frameRate = 60;
		TimeSpan elapsedTime = TimeSpan.Zero;
	
		public FrameRateCounter (Game game)
			: base (game)
		{
		}
		
		public override void Update (GameTime gameTime)
		{
			
			if(frameRate<1)
				frameRate = 1;
			
			elapsedTime += gameTime.ElapsedGameTime;
			
			if (elapsedTime > TimeSpan.FromSeconds(1))
			{
				// Subtracting one second instead of resetting keeps the overshoot, so the
				// one-second windows do not drift.
				elapsedTime -= TimeSpan.FromSeconds(1);
				frameRate = frameCounter;
				frameCounter = 0;
			}
		}
		
		public override void Draw (GameTime gameTime)
		{
			frameCounter++;
		}

	}
}
