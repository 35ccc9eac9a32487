// The start: Unity's part as host; builds the scene, plays the frames, reads the gamepad from typed lines.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Components of the scene last built; LoadScene replaces all three.
    /// </summary>
    public static UIManager ui;
    public static GameManager game;
    public static CameraMove view;

    public static void Main()
    {
        LoadScene();
        string line;
        // End of input ends the loop, as does Application.Quit setting quitCalled.
        while (!Application.quitCalled && (line = Console.ReadLine()) != null)
        {
            // Lines are "wait <seconds>" or "<control> <x> [<y>]", such as "leftStick 0 1"; a line
            // of fewer than two words is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                continue;
            if (words[0] != "wait")
                Gamepad.Set(words[0], Number(words[1]), words.Length > 2 ? Number(words[2]) : 0);
            else
            {
                Play(Number(words[1]));
                GameObject panel = new[] { ui.playingUI, ui.winUI, ui.lostUI }.FirstOrDefault(p => p.activeSelf);
                Console.WriteLine($"timer {game.timer_text.text} player {game.playerblood_text.text} fubuzilla {game.monsterblood_text.text}"
                    + $" invincible {game.Invincible} camera mode {view.mode} panel {panel?.name}");
            }
        }
    }

    /// <summary>
    /// Invariant culture parses "0.5" the same under any locale; a word that is no number throws
    /// and ends Main.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // At 60 frames a second.
    public static void Play(float seconds)
    {
        // Frames are seconds × 60, rounded: 2.5 s gives 150 frames, 1/60 s gives one frame, and
        // less than 1/120 s gives none.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            Engine.Step(1 / 60f);
    }

    /// <summary>
    /// Position is local to the parent; an inactive object also hides its children.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        made.SetActive(active);
        return made;
    }

    // Builds and wires the scene.
    public static void LoadScene()
    {
        // Objects of an earlier load are marked destroyed, and Step(0) removes them and sends
        // their OnDisable before anything new is built, with no time passing.
        foreach (GameObject left in Engine.objects.ToArray())
            GameObject.Destroy(left);
        Engine.Step(0);

        GameObject manager = Make("GameManager");
        GameObject playing = Make("PlayingUI");
        GameObject player = Make("Player");
        GameObject gun = Make("Gun", player, 0, 1, 0);
        GameObject fubuzilla = Make("Fubuzilla", null, 0, 0, 15);

        // AddComponent already sends Awake and OnEnable, so the fields set after it are first seen
        // by Start, which runs at the next Engine.Step.
        ui = manager.AddComponent<UIManager>();
        ui.playingUI = playing;
        ui.winUI = Make("WinUI", active: false);
        ui.lostUI = Make("LostUI", active: false);
        game = manager.AddComponent<GameManager>();
        game.playerblood_text = Make("PlayerBlood", playing).AddComponent<Text>();
        game.monsterblood_text = Make("MonsterBlood", playing).AddComponent<Text>();
        game.timer_text = Make("Timer", playing).AddComponent<Text>();
        game.Invincible_item = Make("Invincible", playing, active: false);
        game.Player = player;
        game.Monster = fubuzilla;
        manager.AddComponent<RandomTimer>().FubuWalking = fubuzilla;

        GameObject camera = Make("Camera", null, 0, 3, -5);
        camera.AddComponent<Camera>();
        player.AddComponent<Collider>();
        playerMove move = player.AddComponent<playerMove>();
        move.cameraControl = camera;
        move.player_cam = camera;

        gun.AddComponent<Collider>();
        gun.AddComponent<PlayerRotate>();
        PlayerWeapon weapon = gun.AddComponent<PlayerWeapon>();
        weapon.bulletSpawn = Make("BulletSpawn", gun, 0, 0, 1).transform;
        // The bullet template sits under an inactive Prefabs object, so frames, collisions and
        // GameObject.Find skip it; Instantiate makes parentless copies that are live.
        weapon.bulletPrefab = Make("Bullet", Make("Prefabs", active: false));
        weapon.bulletPrefab.AddComponent<Collider>().radius = 0.1f;
        weapon.bulletPrefab.AddComponent<Rigidbody>();
        weapon.bulletPrefab.AddComponent<BulletBehaviour>();

        view = camera.AddComponent<CameraMove>();
        // Each anchor is both the position and the rotation target and moves with its parent;
        // NormalAnchor matches the camera's start.
        view.normal_pos = view.normal_rot = Make("NormalAnchor", player, 0, 3, -5);
        view.talk_pos = view.talk_rot = Make("TalkAnchor", player, 0, 1.5f, 3);
        view.shoot_p = view.shoot_r = Make("ShootAnchor", gun, 0.6f, 0.4f, -1.5f);
        view.shootCenter = Make("Crosshair", playing, active: false);

        // A radius of 2 means a 0.1 bullet touches Fubuzilla within 2.1 m of its centre, and the
        // 0.5 player within 2.5 m.
        fubuzilla.AddComponent<Collider>().radius = 2;
        fubuzilla.AddComponent<NavMeshAgent>();
        AiWalking walking = fubuzilla.AddComponent<AiWalking>();
        walking.target = player;
        walking.GM = manager;
    }
}
