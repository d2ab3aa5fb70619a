using System;
using System.Reflection;

namespace RALTAREL.Common
{
    /// <summary>
    /// 열거형에 사용되는 속성 확장 기능을 제공합니다.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class EnumDescriptionAttribute : Attribute
    {
        /// <summary>
        /// This attribute may appear more than once on one enum field; each instance holds one
        /// description text.
        /// </summary>
        private string m_description;
        /// <summary>
        /// The LCID value is stored and returned but is never read when descriptions are looked up.
        /// </summary>
        private int m_LCID = 127;

        /// <summary>
        /// EnumDescriptionAttribute 생성자
        /// </summary>
        /// <param name="description"></param>
        public EnumDescriptionAttribute(string description)
        {
            m_description = description;
        }

        /// <summary>
        /// 열거형의 설명을 읽기 전용으로 가져옵니다.
        /// </summary>
        public string Description
        {
            get
            {
                return m_description;
            }
        }

        /// <summary>
        /// 로케일 ID를 설정합니다.
        /// </summary>
        public int LCID
        {
            get
            {
                return m_LCID;
            }
            set
            {
                m_LCID = value;
            }
        }
    }
    /// <summary>
    /// Extension methods that read EnumDescriptionAttribute text from enum values.
    /// </summary>
    public static class EnumExtention
    {
        /// <summary>
        /// 문자열의 열거형을 가져옵니다.
        /// </summary>
        /// <param name="e">열거형 데이터</param>
        /// <returns>열거형에 설정된 텍스트 정보</returns>
        public static string GetDescription(this Enum e)
        {
            // The no-argument form passes 2070 as the LCID.
            return GetDescription(e, 2070);
        }

        /// <summary>
        /// 문자열의 열거형을 가져옵니다.
        /// </summary>
        /// <param name="e">열거형 데이터</param>
        /// <param name="LCID">로케일 정보</param>
        /// <returns>열거형에 설정된 텍스트 정보</returns>
        public static string GetDescription(this Enum e, int LCID)
        {
            // This returns the first description, or an empty string when there is none. It never
            // returns null.
            string[] strResult = GetAllDescriptions(e, LCID);
            if (strResult != null)
            {
                if (strResult.Length <= 0)
                    return string.Empty;

                return strResult[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// 문자열의 모든열거형을 가져옵니다.
        /// </summary>
        /// <param name="e">열거형 데이터</param>
        /// <param name="LCID">로케일 정보</param>
        /// <returns>열거형에 설정된 모든 텍스트 정보</returns>
        public static string[] GetAllDescriptions(this Enum e, int LCID)
        {
            string[] strRet = null;
            Type type = e.GetType();
            // A combined flags value or an undefined number turns into a string that names no
            // single member. The lookup then finds nothing, and the result is null.
            MemberInfo[] memInfo = type.GetMember(e.ToString());
            if (null != memInfo && memInfo.Length > 0)
            {
                //해당 열거형에 속성이 설정되어 있는지 여부
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(EnumDescriptionAttribute), false);
                if (null != attrs && attrs.Length > 0)
                {
                    // Descriptions come back in the order that GetCustomAttributes returns them.
                    strRet = new string[attrs.Length];
                    for (int i = 0; i < attrs.Length; i++)
                    {
                        strRet[i] = ((EnumDescriptionAttribute)attrs[i]).Description;
                    }

                }
            }
            // The result is null, never an empty array, when the member or its attributes are
            // missing.
            return strRet;
        }
    }
}
