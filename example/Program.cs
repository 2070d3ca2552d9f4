// The host's part of one game session, as Unity would play it: builds each scene, delivers the
// clicks and trigger hits that NGUI's buttons and the physics would, and runs frames.
using System.Linq;
using UnityEngine;

var menu = Scenes.Menu();
// One second of frames lets the menu's Start run before the first click arrives.
Engine.Run(1);
// Index 1 is the medium difficulty's lap label, which LapsSelectionn reads after SelectMedium; the
// tests expect "04" there to give four laps.
menu.SelectedList[1].text = "04";
foreach (var click in new[] { "PlayButton", "TournmentMode", "SelectionScreen", "SelectDogTournment", "WaitHorseSeletion",
    "WaitJokieSelection", "JokieTwo", "LapsSelectionTournment", "SelectMedium", "LapsSelectionn", "LoadGame" })
{
    // Each name is a menu method, called as an NGUI button's click would call it.
    menu.SendMessage(click);
    Engine.Run(0.5f);
}
while (Application.loadedLevelName != "Hud")
    Engine.Run(0.02f);

// LoadLevel emptied the scene, so the host builds the Hud itself; racer "1" is the player, tagged
// "PLAYER", and the other names tag the opponents.
var (line, racers) = Scenes.Hud("PLAYER", "Bolt", "Rex", "Ace", "Max");
var dog = GameObject.Find("GermanShepherd");
var hurdle = Scenes.Add<Collider>("Hurdle").gameObject;
hurdle.AddComponent<CheckHardels>().hurdel = hurdle.AddComponent<AudioSource>();
Scenes.Add<DestroyMe>("Dust Puff");
Scenes.Add<DustWork>("Dust Work").dustPartile = new GameObject("Dust");
var walker = Scenes.Add<Animation>("Walker");
// The stub Animation plays only names added with AddClip, so the walker and the wolf each get a
// "Walk" clip.
walker.AddClip(new AnimationClip(), "Walk");
var points = Scenes.Points(new Vector3(0, 0, 4), new Vector3(4, 0, 4), new Vector3(4, 0, 0));
var anim = walker.gameObject.AddComponent<AnimControler>();
(anim.myTransform, anim.Points, anim.stop) = (walker.transform, points, 0.5f);
var wolf = Scenes.Add<NavMeshAgent>("Wolf");
wolf.stoppingDistance = 0.5f;
wolf.gameObject.AddComponent<Animation>().AddClip(new AnimationClip(), "Walk");
wolf.gameObject.AddComponent<Waypoints>().Points = points.Select(p => p.transform).ToArray();
Scenes.Add<rotate>("Magnet Spin");
// One second of frames starts every Hud script before any hit is delivered.
Engine.Run(1);

// Acts as the physics would: each component of the dog gets OnTriggerEnter with a collider tagged
// "CHECKPOINT".
dog.SendMessage("OnTriggerEnter", Scenes.Add<Collider>("Check Point", "CHECKPOINT"));
hurdle.SendMessage("OnTriggerEnter", dog.GetComponent<Collider>());
dog.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = hurdle.GetComponent<Collider>() });
// Each lap the opponents lead; on the last one the player crosses first.
for (int lap = 1; lap <= NguiMainContorller.LapsSelected; lap++)
    foreach (var racer in lap < NguiMainContorller.LapsSelected ? racers.Skip(1).Append(racers[0]) : racers.Take(1))
    {
        Engine.Run(0.5f);
        line.SendMessage("OnTriggerEnter", racer);
    }
Engine.Run(17);

Debug.Log("Laps: " + line.totalLaps.text);
for (int i = 0; i < line.PlaceLabels.Length; i++)
    Debug.Log(i + 1 + ". " + line.PlaceLabels[i].text + " " + line.TimerLabels[i].text);
Debug.Log("Win panel shown: " + line.PannelNew.GetComponent<HudController>().WinPannel.activeSelf);
