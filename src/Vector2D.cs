/*
 * Holds a mutable two-dimensional point whose Width and Height are aliases for X and Y, with
 * in-place addition, copying and distance.
 */
using System;

namespace LanlaZa.AionGame
{
    public partial class Vector2D : ICloneable
    {
        public double X;
        public double Y;

        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Changes this instance rather than making a new one and returns it so calls can chain;
        /// clone first to keep the original.
        /// </summary>
        public Vector2D AddVector(Vector2D vec)
        {
            X += vec.X;
            Y += vec.Y;
            return this;
        }

        public double Width
        {
            get
            {
                return X;
            }
            set
            {
                X = value;
            }
        }

        public double Height
        {
            get
            {
                return Y;
            }
            set
            {
                Y = value;
            }
        }

        public object Clone()
        {
            return new Vector2D(X, Y);
        }

        public float DistanceTo(Vector2D vec)
        {
            // Euclidean distance computed in double and narrowed to float; from (0,0) to (3,4) it
            // gives 5.
            return (float)Math.Sqrt(Math.Pow((float)X - vec.X, 2) + Math.Pow((float)Y - vec.Y, 2));
        }
    }
}
