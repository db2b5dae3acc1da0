using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

/// <summary>
/// The two kinds of scene, built in code as the engine loads a scene file: the objects the scripts
/// use, with the names and tags the code looks up. Blank objects stand in for art. Objects that a
/// typed line names have one-word names.
/// </summary>
public static class Scenes
{
    static GameObject Obj(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    static T Add<T>(string name, string tag = "Untagged") where T : Component => Obj(name, tag).AddComponent<T>();

    /// <summary>
    /// Sets every inspector field still empty: a blank object named after the field, with the
    /// component its type asks for. A blank GameObject is a panel or a pop-up: it starts hidden.
    /// </summary>
    static void Fill(Component script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            var type = field.FieldType;
            field.SetValue(script, type == typeof(GameObject) ? Engine.Hidden(Obj(field.Name))
                : typeof(Component).IsAssignableFrom(type) ? Obj(field.Name).AddComponent(type)
                : type == typeof(Sprite) ? new Sprite { name = field.Name }
                : Activator.CreateInstance(type));
        }
    }

    /// <summary>The button sound, the ads and the support prompt, in both kinds of scene.</summary>
    static void Services()
    {
        Add<AudioSource>("ButtonSound").gameObject.AddComponent<ButtonSoundManager>();
        var ads = Obj("Ads");
        ads.AddComponent<chart_Ads>();
        ads.AddComponent<ShowInterstitialScript>();
        ads.AddComponent<ShowRewardedVideoScript>();
        ads.AddComponent<ObvevelUnityAd>();
        Fill(Add<support>("support"));
    }

    public static void MainMenu()
    {
        Add<Camera>("MainCamera", "MainCamera");
        Add<Text>("ProfileName", "profile_name");
        Add<Image>("ProfilePic", "profile_pic");
        Services();
        var menu = Add<UIController>("UIController");
        menu.gameObject.AddComponent<AudioSource>();
        menu._trainShopScript = Add<TrainShop>("TrainShop");
        menu._lockImage = Enumerable.Range(2, 9).Select(level => Obj("LockLevel" + level)).ToList();
        menu._watchFiveVideoButton = Obj("WatchFiveVideo");
        Add<Text>("WatchFiveVideoText").transform.parent = menu._watchFiveVideoButton.transform;
        menu._levelGridMoveSpeed = 0.1f;
        menu._GarageCameraMoveSpeed = 0.1f;
        // Shown from the start: the scripts only ever hide these.
        menu.UnlockAlltrainicon = Obj("UnlockAlltrainicon");
        menu.SpecialOfferPromp = Obj("SpecialOfferPromp");
        menu.HideRemoveadsButtonStore = Obj("HideRemoveadsButtonStore");
        menu.HideEverythingStore = Obj("HideEverythingStore");
        Fill(menu);
    }

    /// <summary>Any of the ten levels: the scripts read the level from SELECTED_LEVEL.</summary>
    public static void Level()
    {
        Add<Camera>("MainCamera", "MainCamera");
        Obj("BackCamera", "back_cam");
        Add<Text>("FloatXp", "float_xp_value").gameObject.AddComponent<TweenPosition>();
        Services();

        // The player tracks run forward at the speed their inspector sets.
        var playerTracks = Obj("PlayerTracks");
        Track Rail(string name)
        {
            var track = Add<Track>(name);
            track.transform.parent = playerTracks.transform;
            track.acceleration.targetSpeed = 10;
            return track;
        }
        var startTrack = Rail("StartTrack");
        var junctionTrack = Rail("JunctionTrack");
        var engine = Add<TrackCart>("Engine", "player_engine");
        engine.CurrentTrack = startTrack;
        engine.gameObject.AddComponent<Rigidbody>();
        engine.gameObject.AddComponent<Collider>();
        var lastCoach = Add<TrackCart>("LastCoach", "player_last_coach");
        lastCoach.CurrentTrack = startTrack;
        lastCoach.gameObject.AddComponent<Collider>();

        var trainReverse = Add<TrainReverse>("Train Reverser");
        trainReverse._AllPlayerTracks = playerTracks;
        trainReverse._startTrack = startTrack;
        trainReverse._allTrack = new List<Track>();
        Fill(trainReverse);
        trainReverse._reverseSlider.maxValue = 20;

        var junction = Add<TrainSwitch>("Junction");
        junction._track = junctionTrack;
        junction._rightTrack = Rail("RightBranch");
        junction._leftTrack = Rail("LeftBranch");
        junction._MyTurningSlider = Add<Slider>("TurningSlider");
        junction._MyTurningSlider.value = 0.5f;
        junction.gameObject.AddComponent<TrainSwitchBoundary>();

        Add<LevelComplete>("Station", "complete_point");
        Add<LevelFailed>("CrashTrain").transform.position = new Vector3(0, 0, 500);
        Add<RoadCrossEntryPoint>("RoadCrossing");
        Add<AudioSource>("Horn").gameObject.AddComponent<PlayHorn>();
        var wayPoints = Add<WayPoints>("WayPoints");
        for (int i = 0; i < 3; i++)
        {
            wayPoints._wayPoints.Add(Obj("WayPoint" + i).transform);
            wayPoints._wayPoints[i].position = new Vector3(i * 100, 0, 0);
        }
        Add<MySpeedController>("SpeedController");

        var gamePlay = Add<UIManagerGamePlay>("UIManagerGamePlay");
        gamePlay._powerBreak = Add<PowerBreak>("PowerBreak");
        gamePlay._pauseSoundButton = Obj("PauseSoundButton");
        gamePlay._pauseSoundButton.AddComponent<RectTransform>();
        // Shown from the start: the scripts only ever hide these.
        gamePlay._nextButton = Obj("_nextButton");
        gamePlay._giftbox = Obj("_giftbox");
        gamePlay._countDownImage = Enumerable.Range(1, 9).Select(i => new Sprite { name = "CountDown" + i }).ToList();
        Fill(gamePlay);
    }
}
