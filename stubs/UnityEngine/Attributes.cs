// Stand-in for the Unity engine: attributes the editor reads on script fields.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// Unlike Unity, whose HeaderAttribute keeps the text in a public header field, this stub
        /// makes it readable only within its own assembly.
        /// </summary>
        private readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }

        internal string Header
        {
            get { return header; }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
