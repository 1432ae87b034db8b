// Stand-in for the Unity engine (UnityEngine): the inspector attributes, SendMessageOptions and the
// bits of the immediate-mode GUI the game touches (GUIContent, TextEditor).
using System;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class TextEditor
    {
        // What the last Copy() put on the clipboard.
        public static string Clipboard { get; private set; }

        public GUIContent content = new GUIContent("");

        public void OnFocus() { }
        public void Copy() { Clipboard = content.text; }
    }
}
