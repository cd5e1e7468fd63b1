/*
 * Extension methods that turn any enum value into its integer or into its stored code text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Super.Base.Util
{
    public static class EnumExtensions
    {
        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The code the value is stored under: its [Description], else its name.
        /// </summary>
        public static string ToValueString(this Enum value)
        {
            // A value with no member of its own, such as a flags combination, finds no field and
            // falls back to ToString.
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description != null ? description.Description : value.ToString();
        }
    }
}
