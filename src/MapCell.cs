/*
 * One puzzle cell: its current tile number, the number it started with, a screen rectangle and a
 * selection flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyAndroidGame
{
	public class MapCell
	{
		public int TileID { get; set; }
		public int OriginalID { get; set; }
		public Rectangle Rect;
		public bool selected;
		
		public MapCell(int tileID)
		{
			TileID = tileID;
			OriginalID = tileID;
			selected = false;
		}
	}
}
