// The host's part, which Unity's scene and player loop would do: lays out the scene and sets the
// fields that the scene would set, then plays one frame for each line typed.
using System;
using System.Globalization;
using UnityEngine;

public static class Scene
{
    public static void Main()
    {
        Load();
        string line;
        // loadedLevel starts at -1, so this runs until a LoadLevel(0), as "Exit Game" does, or
        // until input ends. Loading any other level keeps it reading.
        while (Application.loadedLevel != 0 && (line = Console.ReadLine()) != null)
            Step(line);
    }

    /// <summary>Lays out the scene afresh and plays its first frame.</summary>
    public static void Load()
    {
        Engine.Reset();
        GameObject player = new GameObject("Player");
        player.AddComponent<Player>();
        player.AddComponent<MouseLook>();
        player.AddComponent<CharacterMotor>();
        new GameObject("Main Camera").AddComponent<MouseLook>();

        GameObject master = new GameObject("__GameMaster");
        // These are the fields the scene would fill in the inspector. Each component gets its own
        // GUISkin.
        master.AddComponent<NoticeBox>().noticeBoxSkin = new GUISkin();
        master.AddComponent<Score>();
        MissionControl control = master.AddComponent<MissionControl>();
        Pause pause = master.AddComponent<Pause>();
        pause.guiskin = new GUISkin();
        pause.lockMouse = true;
        master.AddComponent<AudioSource>();
        control.guiskin = new GUISkin();
        control.minimizedTexture = new Texture { name = "missions" };
        control.tabTexture = new Texture { name = "Tab" };
        control.enabledMissions = new int[3];
        // Lists all eight mission ids, 0 to 7, matching the eight Npc calls below.
        control.notCompleted = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
        // Sized 8 because Npc stores each mission at missions[id]. An id outside 0 to 7 throws
        // there, and a repeated id overwrites the earlier mission.
        control.missions = new Mission[8];

        Prop("smartphone", "Item");
        // Two spots tagged phoneLocation. The tests expect the smartphone to end up at one of
        // them.
        Prop("phoneLocation", "phoneLocation").transform.position = new Vector3(4, 0, 9);
        Prop("phoneLocation", "phoneLocation").transform.position = new Vector3(-6, 1, 2);
        foreach (string item in new[] { "vessapaperi", "kolatolkki", "hiustenkuivaaja", "puunkantojuttu" })
            Prop(item, "Item");
        GameObject ghettoblaster = Prop("ghettoblaster");
        ghettoblaster.AddComponent<AudioSource>();
        // Mission6 does not exist yet, so its link to this pool is set further down.
        messageParent pool = ghettoblaster.AddComponent<messageParent>();
        pool.destroyMusicOnHit = true;
        Prop("tz_Pool");
        Prop("moppi").AddComponent<Moppi>();
        Prop("trash1", "Trash");
        Prop("trash2", "Trash");
        // The stove must exist before the Mission4 and Mission5 calls, which are handed it.
        Kiuas kiuas = Prop("kiuas").AddComponent<Kiuas>();
        kiuas.transform.position = new Vector3(10, 0, -3);
        kiuas.saunaSmoke = Prop("saunaSmoke");
        kiuas.saunaSmoke.AddComponent<ParticleEmitter>();
        for (int i = 1; i <= 3; i++)
            Prop("potato" + i, "Potato");

        // The missions created with available false (ids 1, 4, 7) are each named as another
        // mission's nextID: 0 leads to 1, 1 to 7, 3 to 4.
        Npc<Mission1>(control, 0, true, 1, "Lost phone", "Find the phone somewhere in the house.",
            "I lost my phone! Could you find it for me?", "My phone! Thank you.").dropposition = new Vector3(1, 1, 0);
        Npc<Mission2>(control, 1, false, 7, "Toilet paper", "Bring a roll of toilet paper.",
            "We ran out of toilet paper. Bring me a roll!", "Phew, just in time.").dropposition = new Vector3(2, 1, 0);
        Npc<Mission3>(control, 2, true, 0, "Cola", "Fetch a can of cola.",
            "I am thirsty. Get me a cola can.", "Ahh, refreshing.").dropposition = new Vector3(3, 1, 0);
        Npc<Mission4>(control, 3, true, 4, "Firewood", "Carry the wood to the sauna stove.",
            "The sauna stove needs wood.", "Now the stove is ready.").kiuas = kiuas;
        Npc<Mission5>(control, 4, false, 0, "Sauna", "Throw steam on the stove.",
            "Time for a sauna: throw some steam!", "What a steam!").kiuas = kiuas;
        Mission6 music = Npc<Mission6>(control, 5, true, 0, "Noise", "Silence the ghettoblaster.",
            "That ghettoblaster is driving me mad. Make it stop!", "Finally, silence.");
        music.explosion = Prop("explosion");
        pool.messageMission = music;
        Npc<Mission7>(control, 6, true, 0, "Cleaning", "Mop up all the trash.",
            "This place is a mess. Clean up the trash with the mop.", "Spotless!");
        Npc<Mission8>(control, 7, false, 0, "Hair dryer", "Find the hair dryer.",
            "Have you seen my hair dryer?", "Thanks, now I can dry my hair.").dropposition = new Vector3(8, 1, 0);
        // One frame is played here, so the scene has run its first frame before any input line.
        Engine.Frame();
    }

    static GameObject Prop(string name, string tag = "Untagged")
    {
        GameObject prop = new GameObject(name);
        prop.tag = tag;
        return prop;
    }

    /// <summary>An NPC "npcN" with its mark "huutomerkkiN", giving the mission of that id.</summary>
    static T Npc<T>(MissionControl control, int id, bool available, int nextID, string name, string description, string startTalk, string endTalk) where T : Mission, new()
    {
        // Names are 1-based: id 0 gives "npc1" and "huutomerkki1". The tests use these names.
        GameObject npc = new GameObject("npc" + (id + 1));
        AIcontrol ai = npc.AddComponent<AIcontrol>();
        T mission = npc.AddComponent<T>();
        ai.mission = mission;
        ai.huutomerkki = new GameObject("huutomerkki" + (id + 1));
        ai.available = available;
        mission.id = id;
        mission.nextID = nextID;
        mission.missionName = name;
        mission.missionDecription = description;
        mission.startTalk = startTalk;
        mission.endTalk = endTalk;
        mission.ai = npc;
        mission.aicontrol = ai;
        control.missions[id] = mission;
        return mission;
    }

    /// <summary>Plays one input line: a key, "touch A B", "click TEXT", "slide N VALUE", "wait SECONDS" or an empty line.</summary>
    public static void Step(string line)
    {
        string[] words = line.Split(' ');
        if (words[0] == "touch" && words.Length == 3)
        {
            GameObject a = Engine.Find(words[1]), b = Engine.Find(words[2]);
            if (a == null || b == null)
                Console.WriteLine("no such object: " + (a == null ? words[1] : words[2]));
            else
            {
                Engine.Touch(a, b);
                Engine.Frame();
            }
        }
        else if (words[0] == "click")
            Engine.Frame(click: line.Substring(6));
        else if (words[0] == "slide" && words.Length == 3)
            Engine.Frame(slider: int.Parse(words[1]), value: float.Parse(words[2], CultureInfo.InvariantCulture));
        else if (words[0] == "wait" && words.Length == 2)
        {
            // Seconds are rounded to whole frames. A wait under half a frame plays none, and an
            // exact half rounds to the even count.
            for (int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.frameTime); frames > 0; frames--)
                Engine.Frame();
        }
        else if (line == "")
            Engine.Frame();
        else if (Enum.TryParse(line, out KeyCode key))
            Engine.Frame(key);
        else
            Console.WriteLine("not understood: " + line);
    }
}
