// The host's part: Unity would load the menu scene; scenes are not written, so it is built here in
// code. Every public panel, text, image, input, transform, sprite and clip field left null gets a new
// inactive object named after the field, and a name that two components use is one shared object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Achievements;
using UnityEngine;

public static class MenuScene
{
    /// <summary>
    /// Each single object made by Get, keyed by the name it was asked for. Program reads this for
    /// show, hide and printing, and each Build replaces the whole dictionary.
    /// </summary>
    public static Dictionary<string, GameObject> Objects;
    /// <summary>
    /// The arrays made by Several, keyed by name. Asking for the same name again replaces the
    /// earlier entry.
    /// </summary>
    public static Dictionary<string, GameObject[]> Arrays;
    /// <summary>
    /// One component per simple type name; this is how a "Type.Method" command finds its target. A
    /// second Add of the same type overwrites the first.
    /// </summary>
    public static Dictionary<string, MonoBehaviour> Components;
    // GUIManager's inspector flags (debugMode, showCR) set on every build.
    public static string[] Flags = new string[0];

    public static void Build(int level)
    {
        Objects = new Dictionary<string, GameObject>();
        Arrays = new Dictionary<string, GameObject[]>();
        Components = new Dictionary<string, MonoBehaviour>();

        GameObject menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        Add(menu.AddComponent<ShopManagerNew>());
        Add(menu.AddComponent<Tutorial>());
        Add(menu.AddComponent<ClickCheck>());
        Add(menu.AddComponent<StarterPackManager>());
        Add(menu.AddComponent<MissionScroller>());
        GUIManager gui = Add(menu.AddComponent<GUIManager>());

        Manager<GameStatisticsManager>();
        Manager<TicketsManager>();
        Manager<LanguageSelection>();
        Manager<RateScript>();
        Manager<AdsManagerRG>();
        Manager<IAP>();
        Manager<GooglePlayServicesManager>();
        Manager<TournamentManager>();
        Manager<GetLeaderboardWebService>();
        LevelManager levels = Manager<LevelManager>();
        // The lock arrays are filled before wiring, so Wire finds them non-null and leaves them
        // alone. With two chapters of ten this is 20 objects, heroicMissionLocks0 to
        // heroicMissionLocks19.
        levels.heroicMissionLocks = Several("heroicMissionLocks", GameState.GetInstance.totalMissionsHeroic);
        levels.legendaryMissionLocks = Several("legendaryMissionLocks", GameState.GetInstance.totalMissionsHeroic);

        // This makes the shared cRButton object now, so any field of that name wired later gets
        // this object with its Animator.
        Get("cRButton").AddComponent<Animator>();
        // Wiring starts only after every component above has been added, so a name that several
        // components use resolves to one object.
        foreach (MonoBehaviour component in Components.Values.ToList())
            Wire(component);
        // These two sit on the panels that GUIManager opens.
        Wire(Add(Get("adRewardPopup").AddComponent<AdRewardPopup>()));
        Wire(Add(Get("achievementsObj").AddComponent<AchievementsUI>()));

        Program.SetFlags(gui, Flags);
    }

    /// <summary>
    /// Keyed by the simple type name, not the full name; it returns its argument so that creation
    /// and registration fit in one expression.
    /// </summary>
    static T Add<T>(T component) where T : MonoBehaviour
    {
        Components[typeof(T).Name] = component;
        return component;
    }

    /// <summary>
    /// Each manager gets its own object named after its type. That object is not in Objects, so
    /// Print never lists it and show or hide cannot reach it.
    /// </summary>
    static T Manager<T>() where T : MonoBehaviour, new()
    {
        return Add(new GameObject(typeof(T).Name).AddComponent<T>());
    }

    static void Wire(MonoBehaviour component)
    {
        // Only public instance fields are looked at. A value-type field such as a float boxes to a
        // non-null value, so it is always skipped.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(component) != null)
                continue;
            // GUIManager names the achievements panel twice.
            string name = field.Name == "achievements" ? "achievementsObj" : field.Name;
            Type type = field.FieldType;
            if (type == typeof(GameObject))
                field.SetValue(component, Get(name));
            else if (type == typeof(GameObject[]))
                field.SetValue(component, Several(name, 1));
            else if (type == typeof(Sprite) || type == typeof(AudioClip))
            {
                // Each Sprite or AudioClip field gets its own new asset, named after the field and
                // kept in no dictionary.
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = name;
                field.SetValue(component, asset);
            }
            else if (type.Namespace == "UnityEngine.UI" || type == typeof(RectTransform))
                field.SetValue(component, Get(name).GetComponent<Component>() ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Get(name), null));
        }
    }

    /// <summary>
    /// New objects start inactive. Engine.Step runs Start and Update only on active objects, so
    /// nothing here runs until a command or a component shows it.
    /// </summary>
    static GameObject Get(string name)
    {
        GameObject gameObject;
        if (!Objects.TryGetValue(name, out gameObject))
        {
            Objects[name] = gameObject = new GameObject(name);
            gameObject.SetActive(false);
        }
        return gameObject;
    }

    static GameObject[] Several(string name, int count)
    {
        // Several("x", 3) gives x0, x1 and x2; a count of 0 gives an empty array, which Print
        // never lists.
        GameObject[] gameObjects = Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();
        foreach (GameObject gameObject in gameObjects)
            gameObject.SetActive(false);
        return Arrays[name] = gameObjects;
    }
}
