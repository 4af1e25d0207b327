// Stand-in for the Unity engine's immediate-mode GUI, input and screen. Draws nothing: each OnGUI pass
// records the text of labels, boxes and buttons (rich-text tags stripped; a button with the point
// that presses it), textures by name, text fields, sliders and scroll views; clicks, typed text,
// slider values, scroll positions, keys and the mouse come from the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum KeyCode { LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public FontStyle fontStyle;
        public bool wordWrap, richText = true;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { if (other != null) { alignment = other.alignment; fontSize = other.fontSize; fontStyle = other.fontStyle; wordWrap = other.wordWrap; } }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
    }

    public class GUIContent
    {
        public string text = "", tooltip = "";
        public Texture image;
        public GUIContent(string text, string tooltip = "") { this.text = text ?? ""; this.tooltip = tooltip ?? ""; }
        public GUIContent(Texture image, string tooltip = "") { this.image = image; this.tooltip = tooltip ?? ""; }
        internal string Shown => image != null ? "[" + image.name + "]" : GUI.Strip(text);
    }

    public class Event
    {
        public int button;
        public static Event current = new Event();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;
        public static string tooltip = "";
        /// <summary>What the last finished pass drew, one entry a control.</summary>
        public static List<string> drawn = new List<string>();
        static List<string> pass = new List<string>();
        /// <summary>Host input for the next pass: a button's text (a line break as " / ") or texture name, a point, typed text, slider values, scroll views' positions.</summary>
        public static string clickText;
        public static Vector2? clickPoint;
        public static string typed;
        public static Dictionary<int, float> sliders = new Dictionary<int, float>(), scrolls = new Dictionary<int, float>();
        public static bool clicked;
        /// <summary>The mouse button of the queued click: 0 left, 1 right (Event.current.button in that pass).</summary>
        public static int clickButton;
        static int sliderIndex, scrollIndex;
        /// <summary>Where the controls of the current group are placed from, and the part of the screen they show in.</summary>
        static Vector2 offset;
        static Rect clip;
        static Stack<(Vector2, Rect)> groups = new Stack<(Vector2, Rect)>();
        /// <summary>The shown parts of the buttons drawn so far in this pass: a click goes to the first one under it.</summary>
        static List<Rect> buttons = new List<Rect>();

        internal static void Reset() { drawn.Clear(); pass.Clear(); clickText = null; clickButton = 0; clickPoint = null; typed = null; sliders.Clear(); scrolls.Clear(); skin = new GUISkin(); color = Color.white; tooltip = ""; }
        internal static void BeginPass() { pass = new List<string>(); sliderIndex = scrollIndex = 0; offset = Vector2.zero; clip = new Rect(0, 0, Screen.width, Screen.height); groups.Clear(); buttons.Clear(); clicked = false; Event.current.button = clickButton; }
        internal static void EndPass() { drawn = pass; clickText = null; clickPoint = null; typed = null; sliders.Clear(); scrolls.Clear(); clickButton = 0; Event.current.button = 0; }
        internal static string Strip(string s) => Regex.Replace(s ?? "", "<[^>]*>", "");

        /// <summary>The part of a control's rect that shows on the screen, or null where it is scrolled or clipped away.</summary>
        static Rect? Shown(Rect r)
        {
            float left = Math.Max(r.x + offset.x, clip.x), top = Math.Max(r.y + offset.y, clip.y);
            float right = Math.Min(r.x + offset.x + r.width, clip.x + clip.width), bottom = Math.Min(r.y + offset.y + r.height, clip.y + clip.height);
            return right > left && bottom > top ? new Rect(left, top, right - left, bottom - top) : null;
        }
        static bool Under(Rect r, Vector2 p) => Shown(r)?.Contains(p) == true;
        /// <summary>The point nearest the middle of a button's shown part that no button drawn before it covers, or null.</summary>
        static Vector2? Free(Rect s)
        {
            var over = buttons.Where(o => o.x < s.x + s.width && s.x < o.x + o.width && o.y < s.y + s.height && s.y < o.y + o.height).ToList();
            var mid = new Vector2((int)(s.x + s.width / 2), (int)(s.y + s.height / 2));
            var xs = over.SelectMany(o => new float[] { Mathf.CeilToInt(o.x) - 1, Mathf.CeilToInt(o.x + o.width) }).Append(mid.x);
            var ys = over.SelectMany(o => new float[] { Mathf.CeilToInt(o.y) - 1, Mathf.CeilToInt(o.y + o.height) }).Append(mid.y);
            return xs.SelectMany(x => ys.Select(y => new Vector2(x, y))).Where(p => s.Contains(p) && !over.Any(o => o.Contains(p)))
                .OrderBy(p => Math.Abs(p.x - mid.x) + Math.Abs(p.y - mid.y)).Select(p => (Vector2?)p).FirstOrDefault();
        }
        static void Record(string kind, Rect r, GUIContent c, string at = "")
        {
            pass.Add(kind + " " + c.Shown + at);
            Vector3 m = Input.mousePosition;
            if (c.tooltip != "" && Under(r, new Vector2(m.x, Screen.height - m.y))) tooltip = c.tooltip;
        }
        static GUIContent Of(Texture t) => new GUIContent(t);
        static GUIContent Of(string s) => new GUIContent(s);

        public static void Label(Rect r, string text) => Record("label", r, Of(text));
        public static void Label(Rect r, string text, GUIStyle style) => Label(r, text);
        public static void Label(Rect r, Texture image) => Record("label", r, Of(image));
        public static void Label(Rect r, GUIContent content) => Record("label", r, content);
        public static void Label(Rect r, GUIContent content, GUIStyle style) => Label(r, content);
        public static void Box(Rect r, string text) => Record("box", r, Of(text));
        public static void Box(Rect r, Texture image) => Record("box", r, Of(image));
        public static void Box(Rect r, GUIContent content) => Record("box", r, content);
        public static void DrawTexture(Rect r, Texture image) => pass.Add("texture [" + (image == null ? "" : image.name) + "]");
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) => DrawTexture(r, image);

        public static bool Button(Rect r, string text) => Button(r, Of(text));
        public static bool Button(Rect r, string text, GUIStyle style) => Button(r, Of(text));
        public static bool Button(Rect r, Texture image) => Button(r, Of(image));
        public static bool Button(Rect r, Texture image, GUIStyle style) => Button(r, Of(image));
        public static bool Button(Rect r, GUIContent content, GUIStyle style) => Button(r, content);
        public static bool Button(Rect r, GUIContent content)
        {
            Rect? shown = Shown(r);
            Vector2? free = shown is Rect s ? Free(s) : null;
            Record("button", r, content, free is Vector2 f ? " @ " + f.x + " " + f.y : "");
            if (shown is Rect drawnAt) buttons.Add(drawnAt);
            bool hit = shown != null && clickText != null && (Strip(content.text).Replace("\n", " / ") == clickText || content.image != null && (content.image.name == clickText || content.Shown == clickText))
                    || clickPoint is Vector2 p && shown?.Contains(p) == true;
            if (!hit) return false;
            clickText = null; clickPoint = null; clicked = true;
            return true;
        }

        public static string TextField(Rect r, string text) => TextField(r, text, int.MaxValue);
        public static string TextField(Rect r, string text, int maxLength)
        {
            if (typed != null) { text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed; typed = null; }
            pass.Add("field " + text);
            return text;
        }
        public static string TextArea(Rect r, string text) => TextField(r, text);

        public static float HorizontalSlider(Rect r, float value, float left, float right)
        {
            int k = sliderIndex++;
            if (sliders.TryGetValue(k, out float v)) value = Mathf.Clamp(v, Math.Min(left, right), Math.Max(left, right));
            pass.Add("slider " + k + " " + value);
            return value;
        }

        /// <summary>Shows the view's content through position, scrolled down to the host's value for this scroll view (as the wheel turns it), kept within the content.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view)
        {
            int k = scrollIndex++;
            if (scrolls.TryGetValue(k, out float y)) scroll.y = y;
            scroll.y = Mathf.Clamp(scroll.y, 0, Math.Max(0, view.height - position.height));
            pass.Add("scroll " + k + " " + scroll.y + " of " + view.height + " (" + position.height + " shown)");
            Group(position, scroll);
            return scroll;
        }
        public static void EndScrollView() => (offset, clip) = groups.Count > 0 ? groups.Pop() : (Vector2.zero, new Rect(0, 0, Screen.width, Screen.height));
        static void Group(Rect r, Vector2 scroll)
        {
            groups.Push((offset, clip));
            clip = Shown(r) ?? new Rect(0, 0, 0, 0);
            offset = new Vector2(offset.x + r.x - scroll.x, offset.y + r.y - scroll.y);
        }
        public delegate void WindowFunction(int id);
        /// <summary>Calls the window's function in place, its controls placed from the window's corner and shown within it.</summary>
        public static Rect Window(int id, Rect r, WindowFunction func, string title)
        {
            Group(r, Vector2.zero);
            func(id);
            EndScrollView();
            return r;
        }
        /// <summary>Keyboard focus: typed text goes to the next field drawn, so naming and focusing change nothing.</summary>
        public static void SetNextControlName(string name) { }
        public static void FocusControl(string name) { }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class Input
    {
        public static HashSet<string> keys = new HashSet<string>();
        public static Vector3 mousePosition;
        internal static void Reset() { keys.Clear(); mousePosition = Vector3.zero; Event.current.button = 0; }
        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetMouseButton(int button) => keys.Contains("mouse " + button);
        public static bool GetKey(KeyCode key) => keys.Contains(Regex.Replace(key.ToString(), "(Left|Right)(.*)", m => m.Groups[1].Value.ToLower() + " " + (m.Groups[2].Value == "Control" ? "ctrl" : m.Groups[2].Value.ToLower())));
    }

    public struct Resolution { public int width, height; }

    /// <summary>The screen: a resolution or fullscreen change takes effect at the end of the frame.</summary>
    public static class Screen
    {
        public static int width = 900, height = 650;
        static bool full;
        static (int w, int h, bool f)? pending;
        public static bool fullScreen { get => full; set => pending = (pending?.w ?? width, pending?.h ?? height, value); }
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };
        public static void SetResolution(int w, int h, bool f) => pending = (w, h, f);
        internal static void Apply() { if (pending is (int w, int h, bool f)) { width = w; height = h; full = f; } pending = null; }
        internal static void Reset() { width = 900; height = 650; full = false; pending = null; }
    }
}
