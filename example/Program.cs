/*
 * Drives the game from the console: Main creates the root object with the Game component, runs
 * frames until the game waits for input, then prints the visible texts. Each input line is either
 * a "path = value" assignment to an InputField, Toggle or Slider, or a "path.Method args" call
 * resolved by reflection over the components at that path. A path starts with a component class
 * name found in the scene by FindType and FindPath, then walks down child names. After every
 * command Run and PrintScreen repeat; a failing command prints its message and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宿主程序: 创建场景根节点, 每行输入一次点击, 跑帧, 打印界面
///   Class/child/child.Method args   调用组件的公开方法
///   Class/child = text              输入框输入 / 开关 / 滑动条
///   quit                            退出游戏
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameObject root = new GameObject("Game");
        root.AddComponent<Game>();
        Run();
        PrintScreen();

        string line;
        // The loop stops when the game has quit, when input ends and ReadLine returns null, or on
        // the line "quit".
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                break;
            }
            try
            {
                Tap(line);
            }
            catch (Exception e)
            {
                // Invoke wraps anything thrown by the called method in TargetInvocationException,
                // so the inner exception is printed to show the game's own message.
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("error: " + inner.Message);
            }
            Run();
            PrintScreen();
        }
        if (!Application.HasQuit)
        {
            Application.Quit();
        }
    }

    // 跑帧直到游戏等待点击: 至少两秒, 没有协程, 季度未在进行或弹框显示中 (测试也用它)
    public static void Run()
    {
        // The 20000-frame cap stops Run from spinning forever; if the game never settles it just
        // returns. Before frame 120 it never stops; after that it stops once RunFrame reports
        // nothing pending and either no turn is running or a popup is up.
        for (int i = 1; i <= 20000; i++)
        {
            bool pending = PlayerLoop.RunFrame();
            if (120 <= i && !pending && (!Game.TurnBased.IsBegin || Game.Instance.PopBox.IsShowIng()))
            {
                return;
            }
        }
    }

    static void Tap(string line)
    {
        int eq = (line + " ").IndexOf(" = ");      // 行尾的 " =" 输入空的文字
        if (0 < eq)
        {
            Transform target = FindPath(line.Substring(0, eq).Trim());
            // Math.Min covers an empty value: for "a =", the padded "a = " gives eq 1 and eq + 3
            // is 4, past the length 3, so Substring(3) yields "".
            string value = line.Substring(Math.Min(eq + 3, line.Length));
            InputField input = (InputField)target.gameObject.GetComponent(typeof(InputField));
            Toggle toggle = (Toggle)target.gameObject.GetComponent(typeof(Toggle));
            Slider slider = (Slider)target.gameObject.GetComponent(typeof(Slider));
            // If one object has several of these components, InputField wins, then Toggle, then
            // Slider.
            if (input != null)
            {
                input.text = value;
            }
            else if (toggle != null)
            {
                // Text other than true or false makes bool.Parse throw; Main catches it and prints
                // the message.
                toggle.isOn = bool.Parse(value);
            }
            else if (slider != null)
            {
                // Invariant culture makes "0.5" parse with a dot whatever the machine's locale.
                slider.value = float.Parse(value, CultureInfo.InvariantCulture);
            }
            else
            {
                throw new Exception("no InputField, Toggle or Slider at " + line.Substring(0, eq).Trim());
            }
            return;
        }

        string head = line;
        string[] args = new string[0];
        // Splits at the first space: the head is path plus method, and the rest are arguments
        // split on spaces, so no argument can contain a space.
        int space = line.IndexOf(' ');
        if (0 < space)
        {
            head = line.Substring(0, space);
            args = line.Substring(space + 1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
        // The last dot separates the method, e.g. "FuncUI/btn.Click" gives path "FuncUI/btn" and
        // method "Click"; no dot, or a dot in first position, is rejected.
        int dot = head.LastIndexOf('.');
        if (dot <= 0)
        {
            throw new Exception("expected Path.Method");
        }
        Transform obj = FindPath(head.Substring(0, dot));
        string methodName = head.Substring(dot + 1);

        // The first component with a public instance method of that name and that argument count
        // is called, and only that one; among overloads with equal counts the pick follows
        // GetMethods order.
        Component[] comps = obj.gameObject.GetComponents<Component>();
        for (int i = 0; i < comps.Length; i++)
        {
            MethodInfo[] methods = comps[i].GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public);
            for (int j = 0; j < methods.Length; j++)
            {
                ParameterInfo[] ps = methods[j].GetParameters();
                if (methods[j].Name == methodName && ps.Length == args.Length)
                {
                    object[] values = new object[ps.Length];
                    for (int k = 0; k < ps.Length; k++)
                    {
                        // A parse failure throws before Invoke, so the method is not called at
                        // all.
                        values[k] = ParseArg(args[k], ps[k].ParameterType);
                    }
                    methods[j].Invoke(comps[i], values);
                    return;
                }
            }
        }
        throw new Exception("no public method " + methodName + " with " + args.Length + " argument(s) at " + head.Substring(0, dot));
    }

    // 参数: int, float, bool 或文本
    static object ParseArg(string s, Type type)
    {
        // Enums go through Enum.Parse, strings pass through unchanged, and everything else goes
        // through Convert.ChangeType with invariant culture.
        if (type.IsEnum)
        {
            return Enum.Parse(type, s);
        }
        if (type == typeof(string))
        {
            return s;
        }
        return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
    }

    // 第一段是组件类名 (激活的优先), 其余是子物体名; 同名的子物体取最后一个, "名字#k" 取第 k 个
    static Transform FindPath(string path)
    {
        // Only the first object returned by FindObjectsOfType is used as the starting point.
        string[] parts = path.Split('/');
        Type type = FindType(parts[0]);
        UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(type);
        if (found.Length == 0)
        {
            throw new Exception("no " + parts[0] + " in the scene");
        }
        Transform cur = ((Component)found[0]).transform;
        for (int i = 1; i < parts.Length; i++)
        {
            string[] namek = parts[i].Split('#');
            List<Transform> same = new List<Transform>();
            for (int j = 0; j < cur.childCount; j++)
            {
                if (cur.GetChild(j).name == namek[0])
                {
                    same.Add(cur.GetChild(j));
                }
            }
            // "#k" is 1-based and without it the last match is taken, e.g. three children named
            // "item": "item" picks the third and "item#1" the first; k of 0, above the count, or
            // no match ends in the exception below.
            int k = namek.Length == 2 ? int.Parse(namek[1]) : same.Count;
            Transform next = 0 < k && k <= same.Count ? same[k - 1] : null;
            if (next == null)
            {
                throw new Exception("no child " + parts[i] + " under " + cur.name);
            }
            cur = next;
        }
        return cur;
    }

    static Type FindType(string name)
    {
        // Only the assemblies holding Game and Text are searched; a class matches by simple or
        // full name and must derive from Component.
        Type[] types = new Type[] { typeof(Game), typeof(Text) };
        for (int i = 0; i < types.Length; i++)
        {
            Assembly asm = types[i].Assembly;
            foreach (Type t in asm.GetTypes())
            {
                if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
                {
                    return t;
                }
            }
        }
        throw new Exception("no component class " + name);
    }

    // 最上层的界面 (根节点下最后一个激活的子物体), 再加上显示中的浮动条, 弹框和提示
    static void PrintScreen()
    {
        // The popup, log text and floating bar are excluded from the top-panel search and printed
        // after it when active, in the order floating bar, popup, log text.
        Transform root = Game.Instance.transform;
        Transform popbox = Game.Instance.PopBox.transform;
        Transform logtext = Game.Instance.LogTextUI.transform;
        Transform flyui = Game.Instance.FlyUI.transform;
        Transform top = null;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.gameObject.activeSelf && child != popbox && child != logtext && child != flyui)
            {
                top = child;
            }
        }
        List<Transform> shown = new List<Transform>();
        if (top != null)
        {
            shown.Add(top);
        }
        if (flyui.gameObject.activeSelf)
        {
            shown.Add(flyui);
        }
        if (popbox.gameObject.activeSelf)
        {
            shown.Add(popbox);
        }
        if (logtext.gameObject.activeSelf)
        {
            shown.Add(logtext);
        }
        for (int i = 0; i < shown.Count; i++)
        {
            Console.WriteLine("== " + shown[i].name);
            // Passing false skips inactive objects, and empty texts are skipped too; extra lines
            // of a text are indented four spaces.
            Text[] texts = shown[i].GetComponentsInChildren<Text>(false);
            for (int j = 0; j < texts.Length; j++)
            {
                if (string.IsNullOrEmpty(texts[j].text))
                {
                    continue;
                }
                Console.WriteLine(PathOf(texts[j].transform, shown[i]) + ": " + texts[j].text.Replace("\n", "\n    "));
            }
        }
        Console.Out.Flush();
    }

    /// <summary>
    /// Builds the path relative to top without top's own name, e.g. a Text at top/panel/label gives
    /// "panel/label".
    /// </summary>
    static string PathOf(Transform t, Transform top)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null && p != top; p = p.parent)
        {
            path = p.name + "/" + path;
        }
        return path;
    }
}
