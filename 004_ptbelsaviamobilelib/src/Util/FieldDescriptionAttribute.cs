/*
 * Attaches one or more text descriptions to enum fields, each tagged with an integer code, and
 * reads them back through extension methods on Enum. GetAllDescriptions finds the field whose name
 * matches the value's ToString, keeps the descriptions whose Code equals the requested one, and
 * returns them as an array, or null when none match. GetDescription returns the first of those, or
 * an empty string, and 127 is the default code on both the attribute and the lookup side.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace pt.belsavia.mobile.lib.Util
{
    /// <summary>
    /// AllowMultiple lets one field carry several descriptions, for example one for each code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FieldDescriptionAttribute : Attribute
    {
        private string m_description;

        public FieldDescriptionAttribute(string description)
        {
            this.m_description = description;
        }

        public string Description
        {
            get { return this.m_description; }
        }

        /// <summary>
        /// The parameterless GetDescription asks for 127, so it finds an attribute that never sets
        /// Code.
        /// </summary>
        private int m_code = 127;
        public int Code
        {
            get { return this.m_code; }
            set { this.m_code = value; }
        }
    }

    /// <summary>
    /// 
    /// Esta classe é usada como decorator para as Enums permitir ter associada a cada Enum uma
    /// descrição alternativa:
    /// 1. deve-se decorar cada enum com um atributo [FieldDescriptionAttribute]
    /// 2. e depois pode usar se o método GetDescription() para obter a descrição.
    /// </summary>

    public static class FieldDescriptionEnumExtention
    {
        public static string GetDescription(this Enum e)
        {
            return GetDescription(e, 127);
        }

        public static string GetDescription(this Enum e, int code)
        {
            string[] tmp = GetAllDescriptions(e, code);
            if (tmp != null)
            {
                return tmp[0];
            }
            return String.Empty;
        }

        public static string[] GetAllDescriptions(this Enum e, int code)
        {

            string[] ret = null;

            System.Collections.ArrayList _Possible_Strings = new System.Collections.ArrayList();
            // A combined flags value or an undefined number has a ToString such as "A, B" or "5"
            // that names no member, so the result stays null.
            var members = e.GetType().GetMember(e.ToString());

            if ((members != null && members.Length > 0))
            {
                var attrs =
                    members[0].GetCustomAttributes(typeof(FieldDescriptionAttribute),
                                                   false);
                if ((attrs != null && attrs.Length > 0))
                {
                    for(var i = 0; i < attrs.Length; i++)
                    {
                        // With [FieldDescription("A")] and [FieldDescription("B", Code = 1)], code
                        // 127 keeps "A", code 1 keeps "B" and code 2 keeps nothing.
                        if(code == ((FieldDescriptionAttribute)attrs[i]).Code)
                            _Possible_Strings.Add(((FieldDescriptionAttribute)attrs[i]).Description);
                    }

                    if (_Possible_Strings.Count > 0)
                    {
                        ret = new string[_Possible_Strings.Count];
                        _Possible_Strings.CopyTo(ret);
                    }
                }
            }
            // Null rather than an empty array means no match, which is the case GetDescription
            // checks before taking element 0.
            return ret;
        }
    }
}
