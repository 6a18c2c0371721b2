/*
 * Holds a key's normal and pressed textures, its position and bounds, its tint, and its pressed
 * and last-key flags.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace MyAndroidGame
{
    public struct Key
    {
        public Texture2D texture;
        public Texture2D texturePressed;
        public Vector2 position;
        public Rectangle rect;
        public Color color;
        public Boolean pressed;
        public Boolean lastKey;
    }
}
