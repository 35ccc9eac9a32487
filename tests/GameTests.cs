/*
 * xUnit facts play the game through Host: Load rebuilds the scene, puts Fubuzilla at a chosen z
 * (100 keeps it out of the way) and plays one frame so every Start has run. Gamepad.Set fires
 * input at once, while movement, timers and collisions advance only inside Host.Play. All facts
 * share Host's and Engine's static state and rely on LoadScene clearing it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.InputSystem;
using Xunit;

public class GameTests
{
    static GameManager Game => Host.game;
    static UIManager UI => Host.ui;
    /// <summary>
    /// Counts live bullets by name; the template is excluded because its Prefabs parent is
    /// inactive.
    /// </summary>
    static int Bullets => Engine.objects.Count(o => o.name == "Bullet" && o.activeInHierarchy);

    static Transform Load(float fubuzillaZ = 15)
    {
        Host.LoadScene();
        Game.Monster.transform.position = new Vector3(0, 0, fubuzillaZ);
        Host.Play(1 / 60f);
        return Game.Player.transform;
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f);

    [Fact]
    public void LeftStickWalksThePlayerTheWayItFaces()
    {
        Transform player = Load(100);
        Gamepad.Set("leftStick", 0, 1);
        Host.Play(1);
        player.rotation = Quaternion.Euler(0, 90, 0);
        Host.Play(1);
        Gamepad.Set("leftStick", 0, 0);
        Host.Play(1);
        // (4, 0, 4) means 4 m along z in the first second, 4 m along x once turned 90°, and
        // nothing after release.
        Near(new Vector3(4, 0, 4), player.position);
    }

    [Fact]
    public void RightStickTurnsThePlayerAndTiltsTheGun()
    {
        Load(100);
        Gamepad.Set("rightStick", 1, 1);
        Host.Play(1);
        Near(new Vector3(-20, 70, 0), GameObject.Find("Gun").transform.eulerAngles);
    }

    [Fact]
    public void L2AimsOverTheShoulderAndTheCameraGlidesAfterItsAnchor()
    {
        Load(100);
        CameraMove view = Host.view;
        Gamepad.Set("leftTrigger", 1);
        Host.Play(1);
        Assert.True(view.mode == 3 && view.shootCenter.activeSelf && view.GetComponent<Camera>().fieldOfView == 60);
        Near(view.shoot_p.transform.position, view.transform.position);
        Gamepad.Set("leftTrigger", 0);
        Host.Play(1);
        Assert.True(view.mode == 1 && !view.shootCenter.activeSelf && view.GetComponent<Camera>().fieldOfView == 100);
        Near(view.normal_pos.transform.position, view.transform.position);
        view.mode = 2;
        Host.Play(1);
        Near(view.talk_pos.transform.position, view.transform.position);
    }

    [Fact]
    public void R2FiresOneBulletAPressAlongTheGunThatIsGoneAfterFiveSeconds()
    {
        Load(100);
        Transform spawn = GameObject.Find("BulletSpawn").transform;
        spawn.parent.Rotate(new Vector3(-10, 35, 0), Space.Self);
        Gamepad.Set("rightTrigger", 1);
        // The second event, 0.5 while still held, must not fire; the 2 below holds only with one
        // bullet per press.
        Gamepad.Set("rightTrigger", 0.5f);
        Host.Play(1);
        Near(spawn.position + spawn.forward * 30, GameObject.Find("Bullet").transform.position);
        Gamepad.Set("rightTrigger", 0);
        Gamepad.Set("rightTrigger", 1);
        Host.Play(3.9f);
        // By now the first bullet is about 4.9 s old and the second 3.9 s; 0.2 s later only the
        // first has passed 5 s.
        Assert.Equal(2, Bullets);
        Host.Play(0.2f);
        Assert.Equal(1, Bullets);
    }

    [Fact]
    public void ABulletThatReachesFubuzillaTakesFiveOfItsBlood()
    {
        Load();
        Gamepad.Set("rightTrigger", 1);
        Host.Play(1);
        // 995 is after one hit of five, and the bullet is destroyed on contact.
        Assert.Equal("995", Game.monsterblood_text.text);
        Assert.Equal(0, Bullets);
    }

    [Fact]
    public void FubuzillaChasesFromTwentyMetresAtFiveOrPointSeven()
    {
        Load(21);
        Transform fubuzilla = Game.Monster.transform;
        Host.Play(2.5f);
        Assert.Equal(21, fubuzilla.position.z);
        fubuzilla.position = new Vector3(0, 0, 19);
        Host.Play(1);
        Assert.True(fubuzilla.position.z < 18);
        Assert.Contains(fubuzilla.GetComponent<NavMeshAgent>().speed, new[] { 5f, 0.7f });
    }

    [Fact]
    public void FubuzillaCloseByHitsThenThreeSecondsInvincibleUntilLost()
    {
        Load(2);
        Host.Play(2.9f);
        // After one hit the blood reads 80; the second hit, between 2.9 and 3.1 s, leaves 60, so
        // each hit takes 20 and five end it.
        Assert.True(Game.Invincible && Game.Invincible_item.activeSelf && Game.playerblood_text.text == "80");
        Host.Play(0.2f);
        Assert.Equal("60", Game.playerblood_text.text);
        Host.Play(10);
        Assert.True(Game.playerblood_text.text == "0" && GameObject.Find("Player") == null && UI.lostUI.activeSelf && !UI.playingUI.activeSelf);
    }

    [Fact]
    public void TimerCountsWholeSecondsUntilTheWinShowsOnlyTheWinPanel()
    {
        Load();
        Host.Play(2.5f);
        for (int hit = 0; hit < 200; hit++)
            Game.MonsterGetHit();
        Host.Play(2);
        Assert.True(GameObject.Find("Fubuzilla") == null && UI.winUI.activeSelf && !UI.playingUI.activeSelf && !UI.lostUI.activeSelf);
        // The timer stopped at about 2.5 s, shown in whole seconds as "2", and stays there through
        // the two seconds after the win.
        Assert.Equal("2", Game.timer_text.text);
    }

    [Fact]
    public void OptionsQuits()
    {
        Load();
        Gamepad.Set("start", 1);
        // No frame is played: the start press acts during Gamepad.Set.
        Assert.True(Application.quitCalled);
    }
}
