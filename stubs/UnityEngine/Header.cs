// Stand-in for Unity's Header attribute (editor metadata only).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class Header : Attribute
    {
        public Header(string header) { }
    }
}
