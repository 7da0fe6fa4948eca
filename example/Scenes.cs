// The scenes as Unity would load them: objects, components and the fields the Inspector sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Presets in mission order; scene i + 2 plays mission i.</summary>
    public static readonly string[] Levels = { "Level_ExpelStaff", "Level_Tetris", "Level_3", "Level_Puzzle", "Level_Grow", "Level_Password" };
    static readonly Type[] Words = { typeof(WordsCheck), typeof(WordsCheck2), typeof(WordsCheck3), typeof(WordsCheck4), typeof(WordsCheck5), typeof(WordsCheck6) };
    static GameObject pixel, backPixel, colorPixel;
    static List<GameObject> missions;

    public static void Register(GameMode mode, int testLevel)
    {
        Engine.Build(MakePrefabs);
        Engine.AddScene(0, () => StartMenu(testLevel));
        Engine.AddScene(1, Loading);
        for (int i = 0; i < Levels.Length; i++)
        {
            int mission = i;
            Engine.AddScene(i + 2, () => Level(mission, mode));
        }
        Engine.AddScene(8, Ending);
    }

    /// <summary>Prefabs sit under an inactive object kept across loads, so no scene holds them.</summary>
    static void MakePrefabs()
    {
        GameObject holder = Make("Prefabs", null, false);
        UnityEngine.Object.DontDestroyOnLoad(holder);
        pixel = Make("Pixel", holder);
        backPixel = Make("BackPixel", holder);
        colorPixel = Make("ColorPixel", holder);
        missions = new List<GameObject>();
        for (int i = 0; i < Levels.Length; i++)
        {
            GameObject mission = Make("Mission" + i, holder);
            mission.AddComponent<Text>().text = "Mission " + (i + 1);
            Make("GoButton", mission).AddComponent<levelLoading>().scene_num = i + 2;
            missions.Add(mission);
        }
    }

    static void StartMenu(int testLevel)
    {
        Camera("menu");
        GameObject manager = Make("GameManager");
        DifferentLevel levels = manager.AddComponent<DifferentLevel>();
        levels.mission_list = missions;
        levels.test_mod = testLevel >= 0;
        levels.level_test_num = testLevel;
        AudioController audio = manager.AddComponent<AudioController>();
        audio.m_KeyDown = Clip("keyDown", 0.2f);
        audio.m_FirstLevel = Clip("staffExpelled", 1);
        audio.m_SecondLevel = Clip("fileShredded", 1);
        audio.m_ThirdLevel = Clip("peopleArrive", 1);
        audio.m_SixthLevel = Clip("dialTone", 0.5f);
        manager.AddComponent<AudioSource>();
        GameObject start = Make("StartButton");
        start.AddComponent<StartGame>();
        start.AddComponent<PlaySounds>();
    }

    static void Loading()
    {
        Camera(null);
        GameObject mask = Make("Mask");
        mask.AddComponent<Animation>().AddClip(Events("Destroyself", 1), "fade");
        mask.AddComponent<MaskChange>();
        Make("LevelContent").AddComponent<CreateLevelContent>();
    }

    static void Level(int mission, GameMode mode)
    {
        GameObject cam = Camera("level" + (mission + 1));
        LevelContents preset = LoadPreset(Levels[mission]);

        GameObject screenObject = Make("MainScreen");
        MainScreen screen = screenObject.AddComponent<MainScreen>();
        screen.m_Pixel = pixel;
        screen.m_BackPixel = backPixel;
        screen.m_ColorPixel = colorPixel;
        screen.Zone = Make("Zone", screenObject);

        GameObject result = Make("ResultObject");
        CompleteGame complete = result.AddComponent<CompleteGame>();
        complete.fadeObj = Make("Fade", result);
        complete.fadeObj.AddComponent<Animation>().AddClip(Events("Show_Text", 0.5f, "Turn_To_Loading", 2), "appear");
        complete.fadeObj.AddComponent<MaskChange>().Result_Text = TextOf("ResultText", complete.fadeObj);
        complete.loseObj = Make("Lose", result);
        complete.loseObj.AddComponent<Text>().text = "Replay or go on";
        complete.PlayZone = Make("PlayZone", result);

        GameObject control = Make("GameController");
        GameController game = control.AddComponent<GameController>();
        game.m_MainScreenGameObject = screenObject;
        game.m_CurrentLevelPreset = preset;
        game.ResultObject = result;
        Inspector(game, "m_StartGameMode", mode);
        Inspector(game, "m_UseKeyboard", true);
        DisplayTarget target = Make("Target", control).AddComponent<DisplayTarget>();
        target.m_Text = target.gameObject.AddComponent<Text>();
        target.m_Audio = Clip("staffGone", 3);
        ClearAnimation clear = Make("LineTexts", control).AddComponent<ClearAnimation>();
        int lines = 1;
        foreach (MyPoint point in preset.m_Points) lines = Math.Max(lines, point.pointLine + 1);
        clear.m_Texts = new GameObject[lines];
        for (int line = 0; line < lines; line++)
            clear.m_Texts[line] = Label("Line" + line, clear.gameObject, "File " + (line + 1) + " shredded", false);
        clear.m_Audio = Clip("filesDone", 3);
        FourthLevelAudio fourth = Make("PuzzleMusic", control).AddComponent<FourthLevelAudio>();
        fourth.m_FinishAudio = Clip("puzzleDone", 3);
        fourth.m_FailAudio = Clip("puzzleFailed", 3);
        GameObject humans = Make("Humans", control);
        HumanAppear appear = humans.AddComponent<HumanAppear>();
        appear.barbecueHuman = Make("BarbecueHuman", humans);
        appear.parkHuman = Make("ParkHuman", humans);
        appear.toysHuman = Make("ToysHuman", humans);

        GameObject words = Make("Words");
        Component check = words.AddComponent(Words[mission]);
        foreach (FieldInfo field in Words[mission].GetFields())
        {
            HeaderAttribute header = field.GetCustomAttribute<HeaderAttribute>();
            if (header != null && field.FieldType == typeof(string)) field.SetValue(check, header.header);
        }
        Words[mission].GetField("TalkWords")?.SetValue(check, TextOf("TalkWords", words));

        GameObject menu = Make("Menu");
        menu.AddComponent<MenuController>().game_menu = Make("GameMenu", menu);
        GameObject people = Make("People");
        people.AddComponent<PeopleList>().List = Make("PeopleListPanel", people);
        GameObject paper = Make("Paper");
        paper.AddComponent<Animation>().AddClip(Events(null, 1), "ShowPaper");
        Make("PaperButton").AddComponent<ShowPaper>().paper = paper;
        GameObject call = Make("CallButton");
        call.AddComponent<CallContent>().CallObj = Make("Call", call, false);
        GameObject show = Make("ShowButton");
        show.AddComponent<ShowButton>().ReturnButton = Make("ReturnButton", show, false);
        BGMChange bgm = Make("BGM").AddComponent<BGMChange>();
        bgm.Cam = cam;
        bgm.Warning = Clip("warning", 3);
        GameObject sounds = Make("Sounds");
        sounds.AddComponent<AudioSource>();
        CreateSounds effects = sounds.AddComponent<CreateSounds>();
        effects.FCAudio = Make("Effects", sounds).AddComponent<AudioSource>();
        effects.FuChuAudio = new[] { Clip("rain", 2), Clip("clock", 2) };
    }

    static void Ending()
    {
        Camera("ending");
        EndManager end = Make("EndManager").AddComponent<EndManager>();
        end.HappyTag = Label("HappyTag", null, "Happy ending");
        end.BadTag = Label("BadTag", null, "Sad ending");
        end.HappyContent = Label("HappyContent", null, "Everyone made it home.", false);
        end.HappyContent.AddComponent<Animation>().AddClip(Events(null, 2), "Show");
        end.BadContent = Label("BadContent", null, "Nobody came back.", false);
        end.BadContent.AddComponent<Animation>().AddClip(Events(null, 2), "Show");
        end.happy = Make("Happy");
        end.bad = Make("Bad");
    }

    public static LevelContents LoadPreset(string name)
    {
        var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", name + ".json"));
        return JsonSerializer.Deserialize<LevelContents>(json, options);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static GameObject Label(string name, GameObject parent, string text, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        go.AddComponent<Text>().text = text;
        return go;
    }

    static Text TextOf(string name, GameObject parent) { return Label(name, parent, null).GetComponent<Text>(); }

    /// <summary>The main camera, playing its music in a loop when it has one.</summary>
    static GameObject Camera(string music)
    {
        GameObject cam = Make("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<UnityEngine.Camera>();
        AudioSource source = cam.AddComponent<AudioSource>();
        if (music == null) return cam;
        source.clip = Clip(music, 60);
        source.loop = true;
        source.Play();
        return cam;
    }

    static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    /// <summary>An animation clip whose events call these functions at these times.</summary>
    static AnimationClip Events(string function, float time, string function2 = null, float time2 = 0)
    {
        var clip = new AnimationClip();
        clip.length = Math.Max(time, time2);
        if (function != null) clip.AddEvent(new AnimationEvent { time = time, functionName = function });
        if (function2 != null) clip.AddEvent(new AnimationEvent { time = time2, functionName = function2 });
        return clip;
    }

    /// <summary>Sets a field as the Inspector would, private [SerializeField] ones too.</summary>
    static void Inspector(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
