// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI). Rects are in pixels from the top left.
// A button, toggle or grid cell reacts to a touch ending inside it, the first control taking the touch;
// a slider follows any finger down inside it. What is drawn is kept as text lines for the frame (the
// renderer's stand-in), with rects as fractions of the screen.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public float fixedWidth;
        public float fixedHeight;
    }

    public static class GUIUtility
    {
        /// Rotation only changes how later controls are painted, which the text lines do not show.
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    public static class GUI
    {
        private static readonly Stack<Vector2> sGroups = new Stack<Vector2>();
        private static Vector2 sOffset;

        public static GUISkin skin;
        /// <summary>
        /// Ignored here: controls are drawn and hit at their raw rects, while Unity scales them by
        /// GUI.matrix.
        /// </summary>
        public static Matrix4x4 matrix;

        public static void BeginGroup(Rect position)
        {
            sGroups.Push(sOffset);
            sOffset = new Vector2(sOffset.x + position.x, sOffset.y + position.y);
        }

        public static void EndGroup()
        {
            sOffset = sGroups.Pop();
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", position, text != "" ? text : Name(style.normal.background));
            return Tapped(position);
        }

        public static bool Button(Rect position, Texture image)
        {
            Draw("button", position, Name(image));
            return Tapped(position);
        }

        /// <summary>
        /// The text is not drawn, unlike in Unity; the line shows only on or off.
        /// </summary>
        public static bool Toggle(Rect position, bool value, string text)
        {
            if (Tapped(position)) value = !value;
            Draw("toggle", position, value ? "on" : "off");
            return value;
        }

        public static int SelectionGrid(Rect position, int selected, Texture[] images, int xCount)
        {
            string[] names = new string[images.Length];
            for (int i = 0; i < images.Length; i++) names[i] = Name(images[i]);
            return SelectionGrid(position, selected, names, xCount);
        }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
        {
            int rows = (texts.Length + xCount - 1) / xCount;
            float cellWidth = position.width / xCount, cellHeight = position.height / rows;
            for (int i = 0; i < texts.Length; i++)
            {
                Rect cell = new Rect(position.x + i % xCount * cellWidth, position.y + i / xCount * cellHeight, cellWidth, cellHeight);
                if (Tapped(cell)) selected = i;
            }
            List<string> cells = new List<string>();
            for (int i = 0; i < texts.Length; i++) cells.Add(i == selected ? "[" + texts[i] + "]" : texts[i]);
            Draw("grid", position, string.Join("|", cells));
            return selected;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            Rect placed = Placed(position);
            foreach (Touch touch in UnityPlayer.touches)
            {
                Vector2 point = ToGui(touch);
                if (touch.phase != TouchPhase.Ended && placed.Contains(point))
                {
                    float fraction = (point.x - placed.x) / position.width;
                    value = leftValue + fraction * (rightValue - leftValue);
                }
            }
            Draw("slider", position, value.ToString("0.##", CultureInfo.InvariantCulture));
            return value;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("label", position, text);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Draw("box", position, text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("texture", position, Name(image));
        }

        private static string Name(Texture image)
        {
            return image == null ? "-" : image.name;
        }

        private static Rect Placed(Rect position)
        {
            return new Rect(position.x + sOffset.x, position.y + sOffset.y, position.width, position.height);
        }

        private static Vector2 ToGui(Touch touch)
        {
            return new Vector2(touch.position.x, UnityPlayer.height - touch.position.y);
        }

        private static bool Tapped(Rect position)
        {
            foreach (Touch touch in UnityPlayer.touches)
            {
                if (touch.phase == TouchPhase.Ended && !UnityPlayer.usedTouches.Contains(touch.fingerId)
                    && Placed(position).Contains(ToGui(touch)))
                {
                    UnityPlayer.usedTouches.Add(touch.fingerId);
                    return true;
                }
            }
            return false;
        }

        private static void Draw(string kind, Rect position, string what)
        {
            Rect r = Placed(position);
            float w = UnityPlayer.width, h = UnityPlayer.height;
            UnityPlayer.gui.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} at {2:0.###},{3:0.###} {4:0.###}x{5:0.###}",
                kind, what.Replace("\n", "\\n"), r.x / w, r.y / h, r.width / w, r.height / h));
        }
    }
}
