/*
 * Pairs a tooth shape, stored as its integer value, with a tooth number, and gives the pair value
 * equality so pairs compare by content and can serve as hash keys.
 */
using System;
using System.Xml.Serialization;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Serialization
{
    public struct ShapeAndNumber : IEquatable<ShapeAndNumber>
    {

        /// <summary>
        /// Casts the shape enum to int and copies the index.
        /// </summary>
        public ShapeAndNumber(ToothIndex ti)
        {
            Shape = (int)ti.Shape;
            Number = ti.Index;
        }

        /// <summary>
        /// XML serialization writes this property under the element name Level.
        /// </summary>
        [XmlElement("Level")]
        public int Shape { get; set; }
        public int Number { get; set; }

        public bool Equals(ShapeAndNumber other)
        {
            return Shape == other.Shape && Number == other.Number;
        }

        public override bool Equals(object obj)
        {
            return obj is ShapeAndNumber && Equals((ShapeAndNumber)obj);
        }

        /// <summary>
        /// Multiplication binds before XOR and unchecked lets overflow wrap; Shape 2, Number 5
        /// gives 794 ^ 5 = 799.
        /// </summary>
        public override int GetHashCode() => unchecked(Shape * 397 ^ Number);

        public static bool operator ==(ShapeAndNumber left, ShapeAndNumber right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ShapeAndNumber left, ShapeAndNumber right)
        {
            return !left.Equals(right);
        }

    }
}
