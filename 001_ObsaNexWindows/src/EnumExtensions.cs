/*
 * Reads DescriptionAttribute text from enum members: ToName returns a member's description, or its
 * plain member name when it has none.
 */
using System;
using System.ComponentModel;

namespace ObsaNex.Windows
{
    public static class EnumExtensions
    {
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            var type = value.GetType();
            var memberInfo = type.GetMember(value.ToString());
            var attributes = memberInfo[0].GetCustomAttributes(typeof(T), false);
            return (T)attributes[0];
        }

        public static string ToName(this Enum value)
        {
            DescriptionAttribute attribute = null;

            // GetAttribute takes element [0] of both arrays, so a member without a description, or
            // a value naming no member, throws; the empty catch turns that into the member-name
            // fallback.
            try
            {
                attribute = GetAttribute<DescriptionAttribute>(value);
            }
            catch { }
            if (attribute != null)
                return attribute.Description;

            return value.ToString();
        }
    }
}
