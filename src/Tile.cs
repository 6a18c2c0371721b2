/*
 * Holds the shared tile sheet and tile size, and turns a tile number into its source rectangle,
 * counting left to right, then down.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyAndroidGame
{
	internal class Tile
	{
		public static Texture2D TileSetTexture;
		
		public static int TileWidth;
		public static int TileHeight;

		public static int drawWidth;
		public static int drawHeight;

		
		public static Rectangle GetSourceRectangle (int tileIndex)
		{
			// With a 400-wide sheet and 100-wide tiles, four fit per row, so tile 6 is row 1,
			// column 2.
			int row = tileIndex / (TileSetTexture.Width / TileWidth);
			int column = tileIndex % (TileSetTexture.Width / TileWidth);
			
			return new Rectangle (column * TileWidth, row * TileHeight, TileWidth, TileHeight);
		}
	}
}
