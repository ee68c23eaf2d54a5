using System;

namespace ClieOp
{
    /// <summary>
    /// Base-class for all records.
    /// </summary>
    internal class Record
    {
        /// <summary>
        /// Newline-char constant.
        /// </summary>
        protected const string NewLine = "\r\n";

        /// <summary>
        /// A record-field.
        /// </summary>
        protected struct Field
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="Field"/> struct, with a specific <paramref name="type"/>, <paramref name="value"/> and <paramref name="length"/>.
            /// </summary>
            /// <param name="type">The <see cref="FieldType"/> of the object.</param>
            /// <param name="length">The size of the object, in bytes.</param>
            /// <param name="value">The object to use.</param>
            public Field(FieldType type, int length, object value)
                : this()
            {
                // Field is a struct. Records keep their settable fields non-readonly so setters
                // change Value in place, because a copy would leave the record unchanged.
                Type = type;
                Length = length;
                Value = value;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Field"/> struct, with a specific <paramref name="type"/> and <paramref name="length"/>.
            /// </summary>
            /// <param name="type">The <see cref="FieldType"/> of the object.</param>
            /// <param name="length">The size of the object, in bytes.</param>
            public Field(FieldType type, int length)
                : this()
            {
                Type = type;
                Length = length;
                // Value stays null until the record's property sets it, and ToString needs it set.
                Value = null;
            }

            /// <summary>
            /// The size, in bytes, of this field.
            /// </summary>
            public int Length;

            /// <summary>
            /// The <see cref="Record.FieldType"/> of this object.
            /// </summary>
            public FieldType Type;

            /// <summary>
            /// An object that represents the value of this field.
            /// </summary>
            public object Value;

            /// <summary>
            /// Returns a <see cref="string"/> representation of the <see cref="Field"/>.
            /// </summary>
            /// <returns>A <see cref="string"/> representation of the <see cref="Field"/>.</returns>
            public new string ToString()
            {
                // Type9 values go through their string form and long.Parse, so they must be
                // integer-valued. They are zero-padded on the left and cut to the rightmost Length
                // digits: 10 in 4 gives "0010", and 12345 in 4 gives "2345". TypeX values are
                // filtered, space-padded on the right and cut to Length. A null Value throws.
                return Type == FieldType.Type9 ? Utility.ClieOpNum(Value.ToString(), Length) : Utility.ClieOpString(Value.ToString(), Length);
            }

            /// <summary>
            /// Implicitly concatenates two objects together.
            /// </summary>
            /// <param name="field1">The first object.</param>
            /// <param name="field2">The second object.</param>
            /// <returns>A <see cref="string"/> representation of the two objects.</returns>
            public static string operator +(Field field1, Field field2)
            {
                // Without these operators, string + Field would fall back to object concatenation.
                // That calls the virtual ToString, which returns the struct's type name, instead
                // of this hiding ToString.
                return field1.ToString() + field2.ToString();
            }

            /// <summary>
            /// Implicitly concatenates a string to a <see cref="Field"/> object.
            /// </summary>
            /// <param name="str">The string.</param>
            /// <param name="field">The object.</param>
            /// <returns>A <see cref="string"/> representation of the two objects.</returns>
            public static string operator +(string str, Field field)
            {
                // Used for every field after the first two, once the running sum is already a
                // string.
                return str + field.ToString();
            }

            /// <summary>
            /// Implicitly concatenates a <see cref="Field"/> object to a string.
            /// </summary>
            /// <param name="field">The object.</param>
            /// <param name="str">The string.</param>
            /// <returns>A <see cref="string"/> representation of the two objects.</returns>
            public static string operator +(Field field, string str)
            {
                return field.ToString() + str;
            }
        }

        /// <summary>
        /// Represents the types of a <see cref="Field"/>.
        /// </summary>
        protected enum FieldType
        {
            /// <summary>
            /// A <see cref="Field"/> object containing only digits.
            /// </summary>
            Type9 = 0,

            /// <summary>
            /// An ASCII <see cref="Field"/> object with spaces as filler.
            /// </summary>
            TypeX
        }
    }
}
