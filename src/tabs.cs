/*
 * Holds a tab's texture, bounds, position and whether it is selected.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyAndroidGame
{
    public struct tabs
    {
        public Texture2D texture;
        public Rectangle rect;
        public Vector2 position;
        public bool selected;
    }
}
