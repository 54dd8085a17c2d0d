// Stand-in for the Unity engine (not here): the fields of an HTML form, sent URL-encoded.
using System;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly StringBuilder m_Fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_Fields.Length > 0)
            {
                m_Fields.Append('&');
            }

            // A null value is sent here as an empty field, unlike Unity's WWWForm, which throws.
            m_Fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? string.Empty));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public byte[] data
        {
            get
            {
                return Encoding.UTF8.GetBytes(m_Fields.ToString());
            }
        }
    }
}
