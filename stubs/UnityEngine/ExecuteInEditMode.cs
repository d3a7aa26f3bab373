// Stand-in for UnityEngine.ExecuteInEditMode (Unity is not available here); there is no editor.
using System;

namespace UnityEngine
{
    public class ExecuteInEditMode : Attribute
    {
    }
}
