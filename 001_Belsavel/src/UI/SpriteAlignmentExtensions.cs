using System.Runtime.CompilerServices;
using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// Sprite alignment extensions.
    /// </summary>
    public static class SpriteAlignmentExtensions
    {
        /// <summary>
        /// Determines whether the sprite alignment is top aligned
        /// </summary>
        /// <param name="alignment">Alignment.</param>
        public static bool IsTopAligned(this SpriteAlignment alignment)
        {
            // Each Is*Aligned test checks one edge, so corner values like TopLeft pass two of
            // them.
            return alignment == SpriteAlignment.TopCenter    || 
                   alignment == SpriteAlignment.TopLeft      || 
                   alignment == SpriteAlignment.TopRight;
        }

        /// <summary>
        /// Determines whether the sprite alignment is right aligned
        /// </summary>
        /// <param name="alignment">Alignment.</param>
        public static bool IsRightAligned(this SpriteAlignment alignment)
        {
            return alignment == SpriteAlignment.BottomRight  || 
                   alignment == SpriteAlignment.RightCenter  || 
                   alignment == SpriteAlignment.TopRight;
        }
        
        /// <summary>
        /// Determines whether the sprite alignment is bottom aligned
        /// </summary>
        /// <param name="alignment">Alignment.</param>
        public static bool IsBottomAligned(this SpriteAlignment alignment)
        {
            return alignment == SpriteAlignment.BottomCenter  || 
                   alignment == SpriteAlignment.BottomLeft    || 
                   alignment == SpriteAlignment.BottomRight;
        }

        /// <summary>
        /// Determines whether the sprite alignment is left aligned
        /// </summary>
        /// <param name="alignment">Alignment.</param>
        public static bool IsLeftAligned(this SpriteAlignment alignment)
        {
            return alignment == SpriteAlignment.BottomLeft   || 
                   alignment == SpriteAlignment.LeftCenter   || 
                   alignment == SpriteAlignment.TopLeft;
        }

        /// <summary>
        /// Determines whether the sprite alignment is centered along the x axis
        /// </summary>
        /// <param name="alignment">Alignment.</param>
        public static bool IsCenteredX(this SpriteAlignment alignment)
        {
            // Center passes both IsCenteredX and IsCenteredY; SpriteAlignment.Custom passes none
            // of these tests.
            return alignment == SpriteAlignment.TopCenter      || 
                   alignment == SpriteAlignment.Center         || 
                   alignment == SpriteAlignment.BottomCenter;
        }

        /// <summary>
        /// Determines whether the sprite alignment is centered along the y axis
        /// </summary>
        /// <param name="alignment">Alignment.</param>
        public static bool IsCenteredY(this SpriteAlignment alignment)
        {
            return alignment == SpriteAlignment.LeftCenter     || 
                   alignment == SpriteAlignment.Center         || 
                   alignment == SpriteAlignment.RightCenter;
        }
    }
}
