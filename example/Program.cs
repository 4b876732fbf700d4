using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads MainMenu, then reads one command a line from standard input
/// (clicks, keys, frames and triggers) until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // Quit is checked before each read, so a command that quits the game stops the loop
        // without taking another line.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.quit = false;
        // buildScenes[0] is MainMenu, so every run starts from the menu.
        Engine.Load(Engine.buildScenes[0]);
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        try
        {
            Run(words);
        }
        catch (Exception e)
        {
            // A method called through MethodInfo.Invoke throws a TargetInvocationException, so the
            // inner exception's message is printed to show the script's own error.
            Console.WriteLine("can't carry out '" + line + "': " + (e.InnerException ?? e).Message);
        }
    }

    static void Run(string[] words)
    {
        // The argument is null when the line has only the command word. Commands that need it then
        // fail in Find, Enum.Parse or int.Parse, and Execute reports the failure.
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "click":
                // For example, "click GameManagerMM Level3" calls Level3 on the active
                // GameManagerMM with no argument. A fourth word, if given, becomes the value of
                // the method's first parameter.
                Click(argument, words.Length > 2 ? words[2] : throw new ArgumentException("it needs a method"), words.Skip(3).FirstOrDefault());
                break;
            case "show":
            case "hide":
                Find(argument).SetActive(words[0] == "show");
                break;
            case "key":
                // The key only goes into the pending set. It counts as pressed during the next
                // Frame and no earlier.
                Engine.keysPending.Add(Enum.Parse<KeyCode>(argument));
                break;
            case "frames":
                // The invariant culture lets "0.5" parse the same way on any machine. For example,
                // "frames 50" with the default 0.02 s advances one second of unscaled time.
                float seconds = words.Length > 2 ? float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture) : 0.02f;
                // The loop stops early if a frame sets quit.
                for (int i = 0; i < int.Parse(argument) && !Engine.quit; i++)
                    Engine.Frame(seconds);
                break;
            case "enter":
            case "exit":
                Trigger(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", argument, 1, false);
                break;
            case "stay":
                // For example, "stay Fuel 10" sends OnTriggerStay ten times and steps one 0.02 s
                // frame after each send.
                Trigger("OnTriggerStay", argument, words.Length > 2 ? int.Parse(words[2]) : 1, true);
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.values)
                    Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            case "state":
                State();
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    /// <summary>What a button's OnClick does: the public method on the active component of that type.</summary>
    static void Click(string component, string methodName, string argument)
    {
        // Searches every loaded assembly for a type with that full name and accepts only a
        // subclass of Component.
        Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(component)).FirstOrDefault(t => t != null && t.IsSubclassOf(typeof(Component)))
            ?? throw new ArgumentException("unknown component " + component);
        MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException(component + " has no public method " + methodName);
        // When several instances are active, the first one that FindObjectsOfType returns is used.
        UnityEngine.Object target = UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault() ?? throw new ArgumentException("no active " + component);
        // Only the first parameter can take the command's argument, converted with
        // Convert.ChangeType (for example, "2" becomes int 2). Every other parameter gets its
        // declared default, so a method with a second parameter that has no default makes Invoke
        // fail, and Execute reports that.
        object[] arguments = method.GetParameters().Select((p, i) => i == 0 && argument != null ? Convert.ChangeType(argument, p.ParameterType) : p.DefaultValue).ToArray();
        method.Invoke(target, arguments);
    }

    /// <summary>The named object, one whose parent is active first.</summary>
    static GameObject Find(string name)
    {
        // Root objects and children of active parents sort as 0, so a same-named object under a
        // hidden panel is chosen only when no other exists. The stable OrderBy otherwise keeps
        // creation order.
        return Engine.objects.Where(o => o.name == name).OrderBy(o => o.transform.parent == null || o.transform.parent.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault()
            ?? throw new ArgumentException("no object " + name);
    }

    /// <summary>The active bus meets the first active object with that tag and a Collider.</summary>
    static void Trigger(string message, string tag, int times, bool stepFrames)
    {
        GameObject other = Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag && o.GetComponent<Collider>() != null)
            ?? throw new ArgumentException("no active object tagged " + tag);
        // The bus is the object holding the first active PlayerManager. Hidden buses are never
        // used.
        GameObject bus = UnityEngine.Object.FindObjectOfType<PlayerManager>()?.gameObject ?? throw new ArgumentException("no active bus");
        for (int i = 0; i < times; i++)
        {
            // The other object's Collider is passed as the message argument, the way the engine
            // passes it to trigger methods.
            bus.SendMessage(message, other.GetComponent<Collider>());
            if (stepFrames)
                Engine.Frame(0.02f);
        }
    }

    static void State()
    {
        Console.WriteLine("scene " + Engine.activeScene + ", timeScale " + Time.timeScale);
        // Only active objects are listed, each with any Image fill, Slider value, Text or Button
        // interactable state it holds.
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string line = "  " + o.name;
            if (o.GetComponent<Image>() is Image image)
                line += " fill " + image.fillAmount;
            if (o.GetComponent<Slider>() is Slider slider)
                line += " value " + slider.value;
            if (o.GetComponent<Text>() is Text text)
                line += " text \"" + text.text + "\"";
            if (o.GetComponent<Button>() is Button button)
                line += " interactable " + button.interactable;
            Console.WriteLine(line);
        }
    }
}
