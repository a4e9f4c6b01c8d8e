/*
 * Small reflection helpers for enums: a value's Description attribute or name, the list of all
 * names, and looking a value up by its exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace FenteDor.Enums
{
    public class EnumHelper
    {
        public static string GetTypeDescription(Enum value)
        {
            // Type.GetField returns null for a value that matches no single named member, such as
            // an undefined number, and the next line then throws.
            FieldInfo enumInfo = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] enumAttributes = (DescriptionAttribute[])enumInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (enumAttributes.Length > 0)
            {
                return enumAttributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }

        public static List<string> GetValues(System.Type type)
        {
            // Names come in Enum.GetValues order, which is sorted by underlying value.
            return Enum.GetValues(type).Cast<object>().Select(x => x.ToString()).ToList();
        }

        public static object GetValueByName(System.Type type, string name)
        {
            // Exact, case-sensitive match on ToString; throws ArgumentException when no name
            // matches.
            foreach (var v in Enum.GetValues(type).Cast<object>())
            {
                if (v.ToString() == name)
                {
                    return v;
                }
            }

            throw new ArgumentException("EnumHelper.GetValueByName(...)." + name);            
        }
    }
}
