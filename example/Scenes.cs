/*
 * Creates, in code, the objects of the menu and "Hud" scenes and links them into the scripts'
 * public fields, for the example and the tests. Each new GameObject joins the engine's scene as it
 * is built, so its scripts start on the caller's next frame. Menu and Hud first assign the objects
 * whose component or name matters. Wire then gives every other empty GameObject field a plain
 * object named after the field, and the label, slider and array fields are set last. Hud also
 * hides the magnets, the game-over object and the win panel, so Wire must have filled them first.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the objects that the menu and "Hud" scenes hold, wired as the scenes wire them.
/// </summary>
public static class Scenes
{
    public static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();

    /// <summary>
    /// Numbers the names from zero: Objects("Lock", 5) gives Lock0 to Lock4.
    /// </summary>
    static GameObject[] Objects(string name, int count) => Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();

    /// <summary>Empty objects at the given positions, such as the points that walkers follow.</summary>
    public static GameObject[] Points(params Vector3[] positions) => positions.Select(p => new GameObject("Point") { transform = { position = p } }).ToArray();

    static T[] Many<T>(string name, int count) where T : Component, new() => Objects(name, count).Select(o => o.AddComponent<T>()).ToArray();

    /// <summary>Gives each GameObject field that is still empty an object of its own.</summary>
    static void Wire(object script)
    {
        // Reads public fields only, and only those declared exactly as GameObject, so arrays and
        // component fields are left alone; a field that is already set keeps its object.
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null))
            field.SetValue(script, new GameObject(field.Name));
    }

    public static NguiMainContorller Menu()
    {
        Add<AudioSource>("Main Camera", "MainCamera");
        Add<UICenterOnClick>("Item 0");
        var menu = Add<NguiMainContorller>("UI Root");
        menu.VIQuickRace = Add<Animator>("VIQuickRace").gameObject;
        menu.VITurnament = Add<Animator>("VITurnament").gameObject;
        menu.Item01 = Add<UICenterOnClick>("Item01").gameObject;
        // Comes after the three assignments above, so those fields keep their Animator and
        // UICenterOnClick objects.
        Wire(menu);
        menu.Music = Add<UISlider>("Music");
        menu.CoinsPlayer = Add<UILabel>("Coins");
        menu.SeletionMode = Many<UITexture>("Mode", 3).Select(t => t.gameObject).ToArray();
        menu.SelectedList = Many<UILabel>("Laps", 3);
        menu.spritesLocks = Objects("Lock", 5);
        return menu;
    }

    /// <summary>The finish line and what it names; the racers are "1" to "5", tagged with the given names.</summary>
    public static (FindLapNo line, Collider[] racers) Hud(params string[] names)
    {
        var dog = Add<Collider>("GermanShepherd", "Player").gameObject;
        dog.AddComponent<Animation>();
        dog.AddComponent<PlaySound>();
        dog.AddComponent<AudioSource>();
        dog.AddComponent<CheckPoints>();
        dog.AddComponent<CharacterCont>();
        new GameObject("HUD ELEMETS");
        new GameObject("Main Camera");
        // Names go "1" to "5" by position; names[0] tags racer "1", which gets none of the
        // opponent scripts below.
        var racers = names.Select((n, i) => Add<Collider>("" + (i + 1), n)).ToArray();
        foreach (var horse in racers.Skip(1))
        {
            horse.gameObject.AddComponent<Controller1>();
            horse.gameObject.AddComponent<Animation>();
            horse.gameObject.AddComponent<PlaySound>();
            horse.gameObject.AddComponent<AudioSource>();
        }
        var line = Add<FindLapNo>("Finish Line");
        line.SwipeplayerController = Add<Controller>("Player Controller").gameObject;
        line.SwipeplayerController.AddComponent<PlayerControllerr>();
        var hud = Add<HudController>("PannelNew");
        line.PannelNew = hud.gameObject;
        hud.WinPannel = new GameObject("Win Pannel");
        line.TimeClock = Add<StopWatch>("TimeClock").gameObject;
        line.BlackBg = Add<Animator>("BlackBg").gameObject;
        // Holds the four opponents only, in racer order "2" to "5".
        line.HorsesList = racers.Skip(1).Select(r => r.gameObject).ToArray();
        line.Stars = Many<ShowMe>("Star", 3).Select(s => s.gameObject).ToArray();
        line.MagnetLists = Objects("Magnet", 5);
        Wire(line);
        // Wire has just created GAmeOver, so it is not null here; all of these start inactive.
        foreach (var hidden in line.MagnetLists.Append(line.GAmeOver).Append(hud.WinPannel))
            hidden.SetActive(false);
        line.GameOverSound = Add<AudioSource>("Game Over Sound");
        line.totalLaps = Add<UILabel>("Laps");
        line.PlaceLabels = Many<UILabel>("Place", 5);
        line.TimerLabels = Many<UILabel>("Time", 5);
        line.HorsesName = names;
        return (line, racers);
    }
}
