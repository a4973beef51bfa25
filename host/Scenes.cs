// The host's scenes: builds each of the game's eight scenes as its scene file would, with blank
// placeholders. Every field that the scripts leave to the Inspector gets an object named after it
// (array elements numbered), the designer's values are set here, and panels that start hidden are
// inactive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder starts with Begin, then adds scripts with Script, which makes or reuses a named
/// placeholder and fills its empty Inspector fields. Because objects are looked up by name, two
/// scripts naming the same field share one object.
/// </summary>
public static class Scenes
{
    // Where two scripts name the same object differently.
    static readonly Dictionary<string, string> alias = new Dictionary<string, string>
    {
        ["store_dialogue"] = "store_obj", ["level"] = "levelsDialogue", ["Player_Collection"] = "plane", ["planes"] = "plane",
    };

    // As long as the scripts index each array.
    static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
    {
        ["fuel"] = 12, ["plane"] = 7, ["stars_on_Complete"] = 3, ["levels_buttons"] = 6, ["levels_disable_buttons"] = 6,
        ["plane_images"] = 3, ["mission"] = 6, ["players"] = 7, ["Accessories_slider"] = 4, ["Accessories_percent"] = 4,
        ["level_Accessories_percent"] = 4, ["cash_Menu"] = 3, ["purchase_c_bundle2"] = 2, ["purchase_c_bundle3"] = 2,
    };

    // Components that the scripts ask a placeholder for.
    static readonly Dictionary<string, Type[]> parts = new Dictionary<string, Type[]>
    {
        ["menu"] = new[] { typeof(Animation) }, ["store_obj"] = new[] { typeof(Animation) },
        ["quitDialogue"] = new[] { typeof(Animation) }, ["levelsDialogue"] = new[] { typeof(Animation) },
        ["settingDialogue"] = new[] { typeof(Animation) }, ["gamePlay"] = new[] { typeof(Animation) },
        ["Accessories_slider"] = new[] { typeof(Slider) }, ["throtle_Slider"] = new[] { typeof(Slider) },
        ["Accessories_percent"] = new[] { typeof(Text) }, ["level_Accessories_percent"] = new[] { typeof(Text) },
        ["cash_not_enough"] = new[] { typeof(Text) }, ["scoreObj"] = new[] { typeof(Text) }, ["handle_anim"] = new[] { typeof(Image) },
        ["Camera_Start_anim"] = new[] { typeof(SmoothLookAt), typeof(SmoothFollow) }, ["main_Camera"] = new[] { typeof(SmoothFollow) },
        ["plane"] = new[] { typeof(HeliController), typeof(collisionDetect) },
    };

    // Panels that start hidden.
    static readonly HashSet<string> hidden = new HashSet<string>
    {
        "loadingSlider", "loading", "temploading", "quitDialogue", "levelsDialogue", "settingDialogue", "store_obj",
        "inapp_cash_dialogue", "ad_life_dialogue", "health_dialogue", "video_panel", "bg_Store_Sprite", "owned",
        "select_to_level", "players", "alert_cash", "pauseDialogue", "completeDialogue", "failedDialogue", "Alert",
        "instructionBG", "alert_fuel", "fuel_Counter_bg", "fuel_end_text", "Wrong_Landing", "segull",
        "stars_on_Complete", "gamePlay", "joyStick", "landingInstructionPanel", "plane", "start_disable",
    };

    // Fields that the scripts fill themselves.
    static readonly HashSet<string> own = new HashSet<string> { "player", "hel" };

    /// <summary>
    /// Maps each name to its placeholder for the scene being built. Array elements are keyed with
    /// their index, such as fuel0 to fuel11.
    /// </summary>
    static Dictionary<string, GameObject> made;

    /// <summary>The toggles' On Value Changed: the object and method each one sends its value to.</summary>
    public static readonly Dictionary<GameObject, (GameObject target, string method)> toggles = new Dictionary<GameObject, (GameObject, string)>();

    public static void Register()
    {
        Engine.RegisterScene(0, Agreement);
        Engine.RegisterScene(1, Menu);
        for (int i = 2; i <= 7; i++)
        {
            // The value is copied on each pass; otherwise the lambdas would share the loop
            // variable and all build index 8.
            int buildIndex = i;
            Engine.RegisterScene(buildIndex, () => Level(buildIndex));
        }
    }

    static void Begin()
    {
        // Each scene needs a fresh map, or names from the previous scene would return its
        // destroyed objects. The toggles are cleared for the same reason.
        made = new Dictionary<string, GameObject>();
        toggles.Clear();
    }

    static void Agreement()
    {
        Begin();
        Script<Agreemrnt>("Agreemrnt");
        var ads = Script<adInitialize>("adInitialize");
        // Fill gives strings no placeholder, so the ad IDs are set by name after it.
        Set(ads, "BannerId", "banner-unit");
        Set(ads, "InterstitialId", "interstitial-unit");
        Set(ads, "unityid", "unity-game");
        Set(ads, "admobRewardedVideo", "rewarded-unit");
        Script<sliderMgr>("SliderMgr");
    }

    static void Menu()
    {
        Begin();
        var menu = Script<Menu_Manager>("Main_Menu");
        menu.all_objective_text = new[]
        {
            "Take off and land on the runway.", "Fly through the rings and land.", "Land before the fuel runs out.",
            "Cross the mountains and land.", "Follow the seagull to the runway.", "Land on the island strip.",
        };
        Script<MyAudioSettings>("Main_Menu");
        Script<Store_Manager>("Store_Manager").prices_Val = new[] { 0, 40000, 80000, 150000, 250000, 350000, 500000 };
        Sounds();
        Script<sliderMgr>("SliderMgr");
        // Toggle looks up settingDialogue and Main_Menu in made, so both must already be placed.
        // Parented under the hidden settingDialogue, the toggles are inactive in the hierarchy
        // until that dialogue is shown.
        Toggle("soundToggle", "MenuSound_click");
        Toggle("musicToggle", "MenuMusic_click");
    }

    static void Toggle(string name, string method)
    {
        var toggle = (Toggle)Place(name, typeof(Toggle));
        toggle.isOn = true;
        toggle.transform.parent = made["settingDialogue"].transform;
        // Recorded so that Game.Run can call the On Value Changed target, as the Inspector wiring
        // would.
        toggles[toggle.gameObject] = (made["Main_Menu"], method);
    }

    static void Level(int buildIndex)
    {
        Begin();
        var game = Script<Game_Manager>("Game_Manager");
        game.current_Level = buildIndex;
        // Build index 2 is the demo level and 5 the seagull level. The hand hints stay visible
        // only in the demo.
        game.isDemo_level = buildIndex == 2;
        game.isSegull_level = buildIndex == 5;
        game.squareCheckPoint.transform.position = new Vector3(0, 0, 500);
        game.Camera_Start_anim.GetComponent<SmoothFollow>().enabled = false;
        if (!game.isDemo_level)
        {
            game.hand.SetActive(false);
            game.handle_anim.SetActive(false);
        }
        // Player_Collection is aliased to plane, so these are the seven objects plane0 to plane6,
        // which are also plane_activator's planes. All start inactive, and plane_activator's Start
        // shows the one at Store_Manager.plane_number.
        foreach (var plane in game.Player_Collection)
        {
            plane.tag = "Player";
            plane.GetComponent<HeliController>().enabled = false;
        }
        // Mission time is in game seconds: at timeScale 1 and 0.02 per frame, the level fails
        // after 9000 frames.
        Script<plane_activator>("plane_activator").missionTime = 180f;
        // These are the tags collisionDetect checks. Water sets isWaterDetected, any other tag but
        // Landing counts as an environment collision, and sprite marks a collectible.
        Script<landingdetect>("Runway").gameObject.tag = "Landing";
        ((GameObject)Place("Water", typeof(GameObject))).tag = "Water";
        ((GameObject)Place("Scenery", typeof(GameObject))).tag = "Terrain";
        for (int i = 0; i < 4; i++)
        {
            var sprite = (GameObject)Place("sprite" + i, typeof(GameObject));
            sprite.tag = "sprite";
            // Sprites sit at height 50 and at z of 100, 200, 300 and 400, ahead of the checkpoint
            // at 500.
            sprite.transform.position = new Vector3(0, 50, 100 * (i + 1));
        }
        Script<animateArrow>("arrows");
        Sounds();
        Script<sliderMgr>("SliderMgr");
    }

    static void Sounds()
    {
        var sound = Script<PlaySound>("PlaySound");
        // The engine and music sources loop, so they keep playing after Start.
        sound.planeSound.loop = sound.flySound.loop = sound.bgMusic.loop = true;
    }

    static T Script<T>(string objectName) where T : Component, new()
    {
        // The component is added while Engine is building, so Awake waits until the whole scene
        // exists and the fields filled here are set.
        var script = ((GameObject)Place(objectName, typeof(GameObject))).AddComponent<T>();
        Fill(script);
        return script;
    }

    static void Set(Component script, string field, object value)
    {
        // Private fields are reachable too. An unknown name makes GetField return null, and
        // SetValue then throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }

    /// <summary>
    /// Only GameObjects and Components get placeholders; numbers, strings and other values keep
    /// their defaults.
    /// </summary>
    static bool Placed(Type type) { return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type); }

    /// <summary>Gives each Inspector field of objects and components its placeholder.</summary>
    static void Fill(Component script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Skips what the Inspector would not show (private fields without SerializeField),
            // fields the scripts fill themselves, and any field an initializer already set.
            if ((!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) || own.Contains(field.Name) || field.GetValue(script) != null) continue;
            var type = field.FieldType;
            if (Placed(type))
            {
                field.SetValue(script, Place(field.Name, type));
            }
            else if (type.IsArray && Placed(type.GetElementType()))
            {
                // The length comes from lengths under the aliased name; an array field missing
                // there throws KeyNotFoundException.
                var array = Array.CreateInstance(type.GetElementType(), lengths[Base(field.Name)]);
                for (int i = 0; i < array.Length; i++) array.SetValue(Place(field.Name, type.GetElementType(), i), i);
                field.SetValue(script, array);
            }
        }
    }

    static string Base(string field) { return alias.TryGetValue(field, out var name) ? name : field; }

    static object Place(string field, Type type, int index = -1)
    {
        var baseName = Base(field);
        // Array elements append their index: Place("levels_buttons", type, 3) names
        // levels_buttons3.
        var name = index < 0 ? baseName : baseName + index;
        if (!made.TryGetValue(name, out var go))
        {
            made[name] = go = new GameObject(name);
            // Parts and the hidden state go by base name, so every element of an array gets them.
            // Each of plane0 to plane6 gets HeliController and collisionDetect and starts
            // inactive.
            if (parts.TryGetValue(baseName, out var types))
                foreach (var part in types) go.AddComponent(part);
            go.SetActive(!hidden.Contains(baseName));
        }
        // A GameObject request returns the object. Any other type returns the object's existing
        // component of that type or adds one, so parts and later fields share one component.
        return type == typeof(GameObject) ? go : go.GetComponent(type) ?? go.AddComponent(type);
    }
}
