/*
 * Runs the game from standard input: after building the scene, each line is one command, and a
 * failing command is logged without stopping the loop. Built-in commands set the simulated
 * pointer, acceleration, pause state and UI areas, or run frames. After each frame, PollInput
 * reads the pointer through the current mode's input manager, prints the reading and passes swipes
 * to the teddy. Any other command goes to Call, which finds a class and reaches an object through
 * a scene component or a static getter. Call then walks the member names and calls a method or
 * reads or writes a field or property, with Parse converting the text arguments.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Player;
using Player.Garden;

/// <summary>
/// The start: plays the Unity player's part. It loads the scene, then runs the commands typed on
/// standard input, one a line (see README.md), polling the game's input once a frame.
/// </summary>
public static class Program
{
    const int MaxSwipes = 5;

    static InputManager inputManager;
    static InputGarden inputGarden;
    static TouchInput touch = TouchInput.NOTOUCH;
    /// <summary>
    /// "mini" and "garden" pick their own managers; any other word, "main" included, picks
    /// UpdateInputMain.
    /// </summary>
    static string inputMode = "main";
    static TeddySwipeInteraction swipes;
    static int swipeCount;

    public static void Main(string[] args)
    {
        // Invariant culture makes Console.WriteLine print floats such as 0.5 with a dot, whatever
        // the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scene.Load();
        inputManager = new InputManager(0.3f, 0.5f, 2f);
        inputGarden = new InputGarden(0.3f, 5f);
        swipes = new TeddySwipeInteraction(Scene.teddy.GetComponent<TeddyAnimator>());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                Run(words);
            }
            catch (TargetInvocationException e)
            {
                // Method.Invoke wraps what the game's method threw, so the inner exception is
                // logged instead.
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    static void Run(string[] words)
    {
        // Every argument becomes a float and a non-number becomes 0, so "mouse 10 x" gives {10,
        // 0}; too few words make n[i] throw, which Main logs.
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
        switch (words[0])
        {
            case "frames":
                // n[0] is a float, so "frames 2.5" runs 3 frames (i = 0, 1, 2), and 0 or less runs
                // none.
                for (int i = 0; i < n[0]; i++)
                {
                    EngineLoop.RunFrame();
                    PollInput();
                }
                break;
            case "mouse":
                Input.mousePosition = new Vector3(n[0], n[1], 0f);
                break;
            case "press":
            case "release":
                Input.mousePressed = words[0] == "press";
                break;
            case "shake":
                Input.acceleration = new Vector3(n[0], n[1], n[2]);
                break;
            case "pause":
            case "resume":
                EngineLoop.Pause(words[0] == "pause");
                break;
            case "ui":
                EventSystem.current.uiAreas.Add(new Rect(n[0], n[1], n[2], n[3]));
                break;
            case "click":
                GameObject.Find(words[1]).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
                break;
            case "input":
                inputMode = words[1];
                // Cleared so the previous manager's last reading is not handed to the new one.
                touch = TouchInput.NOTOUCH;
                break;
            default:
                Call(words[0].Split('.'), words.Skip(1).ToArray());
                break;
        }
    }

    static void PollInput()
    {
        if (inputMode == "mini")
            inputManager.UpdateInputMini(ref touch);
        else if (inputMode == "garden")
            inputGarden.UpdateInput(ref touch);
        else
            inputManager.UpdateInputMain(ref touch);

        if (touch != TouchInput.NOTOUCH)
            Console.WriteLine(touch);
        if (touch == TouchInput.SWIPELEFT)
            swipes.SwipeLeft(MaxSwipes, ref swipeCount, true);
        else if (touch == TouchInput.SWIPERIGHT)
            swipes.SwipeRight(MaxSwipes, ref swipeCount, true);
    }

    /// <summary>
    /// Name.member[.member...] [args]: the longest leading name that is a class gives the target,
    /// its scene component or its static Instance/self/instance; the rest are walked as members.
    /// </summary>
    static void Call(string[] path, string[] args)
    {
        Type type = null;
        int used = path.Length - 1;
        for (; used > 0 && type == null; used--)
            type = FindType(string.Join(".", path, 0, used));
        // For A.B.C.M the loop tries A.B.C, then A.B; on finding A.B it stops with used at 1, and
        // this step makes it 2, the index of the first member. The last word is never tried as a
        // class.
        used++;
        if (type == null)
            throw new ArgumentException("No class in " + string.Join(".", path));

        object target = typeof(Component).IsAssignableFrom(type) ? UnityEngine.Object.FindObjectOfType(type) : null;
        foreach (string getter in new[] { "Instance", "self", "instance" })
        {
            // Only while no scene component was found, the first of these static fields or
            // properties that gives non-null becomes the target; reading it may create the object,
            // as AchievementsLeaderBoards.Instance does.
            MemberInfo found = type.GetMember(getter, BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => !(m is MethodInfo));
            if (target == null && found != null)
                target = Value(found, null);
        }
        for (; used < path.Length - 1; used++)
        {
            target = Value(Member(type, path[used]), target);
            // Later members are looked up on the value's runtime type; a null value throws here.
            type = target.GetType();
        }

        string name = path[path.Length - 1];
        // The first public method with this name and one parameter per argument wins; with none,
        // the name is taken as a field or property.
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
        if (method != null)
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = args.Select((a, i) => Parse(a, parameters[i].ParameterType)).ToArray();
            object result = method.Invoke(method.IsStatic ? null : target, values);
            if (method.ReturnType != typeof(void))
                Console.WriteLine(result);
            return;
        }

        MemberInfo member = Member(type, name);
        FieldInfo field = member as FieldInfo;
        PropertyInfo property = member as PropertyInfo;
        // With no arguments the member is read and printed, null as "null"; otherwise the first
        // argument is written and the rest are ignored.
        if (args.Length == 0)
            Console.WriteLine(Value(member, target) ?? "null");
        else if (field != null)
            field.SetValue(target, Parse(args[0], field.FieldType));
        else
            property.SetValue(target, Parse(args[0], property.PropertyType));
    }

    static Type FindType(string name)
    {
        Type[] types = new[] { typeof(Scene), typeof(Adjust_Handler), typeof(EngineLoop) }
            .SelectMany(t => t.Assembly.GetTypes()).ToArray();
        return types.FirstOrDefault(t => t.FullName == name) ?? types.FirstOrDefault(t => t.Name == name);
    }

    static MemberInfo Member(Type type, string name)
    {
        MemberInfo member = type.GetMember(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
        if (member == null)
            throw new MissingMemberException(type.Name, name);
        return member;
    }

    static object Value(MemberInfo member, object target)
    {
        return member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target);
    }

    static object Parse(string word, Type type)
    {
        // Nullable parameters take their underlying type, and enum names match without regard to
        // case ("swipeleft" gives SWIPELEFT); the rest go through Convert.ChangeType with
        // invariant culture.
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type.IsEnum)
            return Enum.Parse(type, word, true);
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }
}
