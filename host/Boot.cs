// The host does the engine's part: it builds the scene the game expects, runs frames in game time and
// answers the typed commands (wait, show, click, type, key, pause, focus, sdk, quit).
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class Boot
    {
        /// <summary>
        /// Fixed step of 1/30 s used by every Engine.Step call here, so Wait(1) runs 30 steps.
        /// </summary>
        public const float FrameTime = 1f / 30;
        public static GameObject UIRoot { get; private set; }

        // 场景：UI 画布（标签 UIRoot）、主摄像机、挂着 GameRoot 的对象
        public static void Start()
        {
            Engine.Reset();
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            // The canvas is kept in UIRoot; Views, Show and Node look only beneath it, so UI
            // placed elsewhere is never listed, clicked or typed into.
            UIRoot = new GameObject("UICanvas") { tag = "UIRoot" };
            UIRoot.AddComponent<RectTransform>();
            UIRoot.AddComponent<Canvas>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            // 场景中的红包 SDK 对象
            new GameObject("RedPacketManager").AddComponent<com.bribevex.SDK.RedPacket.RedPacketManager>();
            // The game root type is looked up by assembly-qualified name at run time; when it
            // cannot be found, GetType gives null and the scene starts without it.
            var gameRoot = Type.GetType("com.bribevex.Context.Game.GameRoot, Assembly-CSharp");
            if (gameRoot != null) new GameObject("GameRoot").AddComponent(gameRoot);
        }

        public static void Wait(float seconds)
        {
            // Runs whole frames only; the 1e-4 margin keeps float rounding from adding a step. For
            // Wait(0.1f), t takes 0, 1/30 and 2/30, giving 3 steps. Zero or negative seconds run
            // none.
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Engine.Step(FrameTime);
        }

        static Component[] Views()
        {
            // Any MonoBehaviour under the canvas with a UIName property counts as an open view, so
            // one view object can appear more than once if several of its scripts have that
            // property.
            return UIRoot.GetComponentsInChildren<MonoBehaviour>()
                .Where(m => m.GetType().GetProperty("UIName") != null).ToArray();
        }

        static string ViewName(Component view)
        {
            // Reads UIName by reflection; Views guarantees the property exists, and its value is
            // turned into the label printed by Show.
            return view.GetType().GetProperty("UIName").GetValue(view).ToString();
        }

        // 同名兄弟节点中的第二个起带上它的位置：NAME#2
        static string NameOf(Transform node)
        {
            // Counts same-named siblings up to and including this node. The first keeps its bare
            // name and the third "Btn" becomes "Btn#3", which FindPath can resolve again.
            int place = 0;
            foreach (Transform sibling in node.parent)
            {
                if (sibling.name == node.name) place++;
                if (sibling == node) break;
            }
            return place > 1 ? node.name + "#" + place : node.name;
        }

        static string PathOf(Transform node, Transform root)
        {
            var path = NameOf(node);
            // Prefixes each ancestor's name until root, which is left out, so paths are relative
            // to the view, such as "Panel/Btn#2".
            for (var t = node.parent; t != null && t != root; t = t.parent) path = NameOf(t) + "/" + path;
            return path;
        }

        static Transform FindPath(Transform root, string path)
        {
            foreach (var part in path.Split('/'))
            {
                // Inverse of NameOf: a numeric "#n" suffix picks the n-th child with that name. A
                // part starting with '#' or with a non-numeric suffix is looked up literally with
                // Find. Too few matches, or #0, gives null.
                var mark = part.LastIndexOf('#');
                int place;
                if (mark > 0 && int.TryParse(part.Substring(mark + 1), out place))
                    root = root.Cast<Transform>().Where(c => c.name == part.Substring(0, mark)).ElementAtOrDefault(place - 1);
                else
                    root = root.Find(part);
                // Any missing step ends the walk with null, which Click and TypeText report as
                // failure.
                if (root == null) return null;
            }
            return root;
        }

        // 每个打开的界面和它显示内容的节点，然后是提示
        public static string Show()
        {
            var sb = new StringBuilder();
            var prompt = UIRoot.GetComponentsInChildren<Text>().FirstOrDefault(t => t.name == "Prompt");
            foreach (var view in Views())
            {
                sb.AppendLine("[" + ViewName(view) + "]");
                foreach (var node in view.GetComponentsInChildren<Transform>())
                {
                    // The view's own transform is skipped, so every printed path has at least one
                    // part.
                    if (node == view.transform) continue;
                    // GetComponents：在占位节点上只读，不添加组件
                    var text = node.GetComponents<Text>().FirstOrDefault();
                    var image = node.GetComponents<Image>().FirstOrDefault();
                    var input = node.GetComponents<InputField>().FirstOrDefault();
                    bool clickable = EventSystem.IsClickable(node.gameObject);
                    // Priority: an input field's text, then enabled non-empty text with newlines
                    // escaped so each node stays on one line, then an enabled image's sprite name.
                    string shown = null;
                    if (input != null) shown = " (input) = " + input.text;
                    else if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) shown = " = " + text.text.Replace("\n", "\\n");
                    else if (image != null && image.enabled && image.sprite != null) shown = " [" + image.sprite.name + "]";
                    // Nodes with nothing to show that cannot be clicked are left out of the
                    // listing.
                    if (shown == null && !clickable) continue;
                    sb.AppendLine("  " + PathOf(node, view.transform) + (shown ?? "") + (clickable ? " (click)" : ""));
                }
            }
            if (prompt != null) sb.AppendLine("[Prompt] " + prompt.text);
            var notice = UIRoot.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == "TopNotice");
            // Expects the TopNotice node to have a child named txt_content that carries a Text.
            if (notice != null) sb.AppendLine("[TopNotice] " + notice.Find("txt_content").GetComponent<Text>().text);
            return sb.ToString();
        }

        static Transform Node(string viewName, string path)
        {
            // When two open views share a name, the last one in hierarchy order is used.
            var view = Views().LastOrDefault(v => ViewName(v) == viewName);
            return view == null ? null : FindPath(view.transform, path);
        }

        public static bool Click(string viewName, string path)
        {
            var node = Node(viewName, path);
            // False when the view or path is not found, or when EventSystem.Click returns false.
            return node != null && EventSystem.Click(node.gameObject);
        }

        // 像键入一样设置输入框的文字
        public static bool TypeText(string viewName, string path, string text)
        {
            var node = Node(viewName, path);
            // Nodes that are not active in the hierarchy count as not typeable. The text is then
            // assigned directly.
            var input = node == null || !node.gameObject.activeInHierarchy ? null : node.GetComponents<InputField>().FirstOrDefault();
            if (input == null) return false;
            input.text = text;
            return true;
        }

        // 执行一行命令；返回 false 表示退出
        public static bool Command(string line, Action<string> output)
        {
            // 路径中可能有空格（包括结尾的空格），只去掉行首和换行
            var parts = line.TrimStart().TrimEnd('\r', '\n').Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            // A blank line does nothing and keeps the read loop going.
            if (parts.Length == 0) return true;
            // With a limit of 3 parts, everything after the second space stays in parts[2]. "click
            // Main Panel/Btn OK" gives view "Main" and path "Panel/Btn OK".
            switch (parts[0].Trim())
            {
                case "wait":
                    // Parsed with the invariant culture, so "0.5" reads the same under any locale.
                    // A missing or unparsable value waits one frame.
                    Wait(parts.Length > 1 && float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var seconds) ? seconds : FrameTime);
                    break;
                case "show":
                    output(Show());
                    break;
                case "click":
                    // A failure is only reported; one frame still runs so the output stays in step
                    // with time.
                    if (parts.Length < 3 || !Click(parts[1], parts[2])) output("cannot click " + line.Trim());
                    Wait(FrameTime);
                    break;
                case "key":
                    // The name is matched ignoring case, so "key escape" presses KeyCode.Escape.
                    // Unknown names press nothing but still take a frame.
                    if (parts.Length > 1 && Enum.TryParse(parts[1], true, out KeyCode key)) Input.Press(key);
                    Wait(FrameTime);
                    break;
                case "pause":
                    // Pause and focus are broadcast with true only and do not advance time.
                    Engine.Broadcast("OnApplicationPause", true);
                    break;
                case "focus":
                    Engine.Broadcast("OnApplicationFocus", true);
                    break;
                case "type":
                    // The line is split again into 4 parts, so the text is the rest of the line
                    // while the path ends at the next space. "type Login Name hello world" sets
                    // "hello world"; with no text, the field is set to the empty string.
                    var typed = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                    if (typed.Length < 3 || !TypeText(typed[1], typed[2], typed.Length > 3 ? typed[3] : string.Empty)) output("cannot type " + line.Trim());
                    Wait(FrameTime);
                    break;
                case "sdk":
                    // 原生 SDK 经引擎把 JSON 发给 SDK 管理器对象上的 AllSDKCallBack
                    com.bribevex.Common.UnitySingletonPersistent<com.bribevex.SDK.UnitySDKManager>.Instance.SendMessage("OnSDKCallBack", line.Trim().Substring(3).Trim());
                    Wait(FrameTime);
                    break;
                case "quit":
                    // Only quit returns false directly; every other command returns false once
                    // Application.IsQuitRequested is set.
                    return false;
                default:
                    output("unknown command: " + parts[0]);
                    break;
            }
            return !Application.IsQuitRequested;
        }

        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit");
        }
    }

    public static class Program
    {
        public static int Main()
        {
            // UTF-8 output so non-ASCII text printed by show reaches the reader intact.
            Console.OutputEncoding = Encoding.UTF8;
            Boot.Start();
            // One frame runs before any command is read.
            Boot.Wait(Boot.FrameTime);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Adds a newline only when the reply lacks one, so each reply ends with exactly
                // one.
                if (!Boot.Command(line, s => Console.Write(s.EndsWith("\n") ? s : s + "\n"))) break;
            }
            // Runs both at end of input and after quit.
            Boot.Quit();
            return 0;
        }
    }
}
