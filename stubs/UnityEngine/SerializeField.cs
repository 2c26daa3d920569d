// Stand-in for Unity's SerializeField attribute (editor metadata only).
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute { }
}
