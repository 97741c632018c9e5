// 替身：UnityEngine.HideInInspector，检视面板里不显示的字段。
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }
}
