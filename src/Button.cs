/*
 * Holds the drawing state of an on-screen button: texture, position, bounds, tint, rotation angle
 * and whether it rotates.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace MyAndroidGame
{
    public struct Button
    {
        public Vector2 position;
        public Rectangle rect;
        public Texture2D texture;
        public Color color;
        public Vector2 center;
        public float rotation;
        public bool rotate;
    }
}
