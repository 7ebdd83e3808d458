// The start: runs the menu scene's frame loop as Unity would, one command a line from standard
// input, and prints the open panels and the texts that changed after each. Commands:
//   Method [argument]        a public method of GUIManager, as a button calls it
//   Type.Method [argument]   a public method of another scene component
//   key Key [HeldKey]        a key pressed and released while another is held
//   type field text          text typed into an input field of GUIManager
//   show name / hide name    a scene object set active or inactive
//   wait seconds             frames for that long
// Arguments name inspector flags set to true: GUIManager's (debugMode, showCR) and GameState's
// (openMissionScreen, as when gameplay returns to the menu).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // The length of the frame that follows each command.
    public const float Frame = 0.25f;
    static readonly Dictionary<Text, string> printedTexts = new Dictionary<Text, string>();

    public static void Main(string[] args)
    {
        Start(args);
        Print();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Print();
        }
    }

    public static void Start(params string[] flags)
    {
        SetFlags(GameState.GetInstance, flags);
        MenuScene.Flags = flags;
        Engine.SceneBuilder = MenuScene.Build;
        SceneManager.LoadScene(0);
        Step();
    }

    public static void SetFlags(object target, string[] flags)
    {
        foreach (FieldInfo field in flags.Select(flag => target.GetType().GetField(flag)).Where(f => f != null && f.FieldType == typeof(bool)))
            field.SetValue(target, true);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "wait":
                for (float waited = 0; waited < float.Parse(words[1], CultureInfo.InvariantCulture); waited += Frame)
                    Step();
                return;
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(words[1]), words.Skip(2).Select(Enum.Parse<KeyCode>).ToArray());
                break;
            case "type":
                ((InputField)typeof(GUIManager).GetField(words[1]).GetValue(GUIManager.Instance)).text = words.Length > 2 ? words[2] : "";
                break;
            case "show":
            case "hide":
                MenuScene.Objects[words[1]].SetActive(words[0] == "show");
                break;
            default:
                string[] call = words[0].Split('.');
                object target = call.Length > 1 ? MenuScene.Components[call[0]] : GUIManager.Instance;
                MethodInfo method = target.GetType().GetMethod(call[call.Length - 1]);
                object[] arguments = method.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                break;
        }
        Step();
    }

    // One frame, and one more when it loaded a scene so that the new scene starts.
    static void Step()
    {
        if (Engine.Step(Frame))
            Engine.Step(Frame);
    }

    static void Print()
    {
        IEnumerable<string> open = MenuScene.Objects.Where(o => o.Value.activeSelf).Select(o => o.Key)
            .Concat(MenuScene.Arrays.Where(a => a.Value.Any(o => o.activeSelf)).Select(a => a.Key + " " + a.Value.Count(o => o.activeSelf) + "/" + a.Value.Length));
        Console.WriteLine("open: " + string.Join(", ", open));
        foreach (Text text in MenuScene.Objects.Values.Select(o => o.GetComponent<Text>()).Where(t => t != null))
        {
            string printed;
            if (printedTexts.TryGetValue(text, out printed) && printed == text.text)
                continue;
            printedTexts[text] = text.text;
            Console.WriteLine("  " + text.name + ": " + text.text);
        }
    }
}
