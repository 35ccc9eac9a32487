/*
 * Holds the match state: monster health, player health, elapsed time and a three-second
 * invincibility window after the player is hit. AiWalking calls PlayerGetHit and bullets call
 * MonsterGetHit. When either health reaches zero, the round ends, the loser is destroyed and
 * UIManager on this same object shows the result screen. Update advances the timers only while
 * gameStart is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.InputSystem;

public class GameManager : MonoBehaviour
{
    [Header("Monster")]
    int monBlood;

    [Header("Player")]
    int playerBlood;

    [Header("Scole")]
    float timer_f;
    int timer_i;

    [Header("Invincible")]
    float invincibleTimer_f;
    int invincibleTimer_i;
    public bool Invincible;

    [Header("UI")]
    public Text playerblood_text;
    public Text monsterblood_text;
    public Text timer_text;
    public GameObject Invincible_item;

    [Header("Wining")]
    bool gameStart;
    bool gameWin;
    bool gameLost;

    public GameObject Player;
    public GameObject Monster;

    [Header("PS4Input")]
    PS4Controller controls;

    void Awake()
    {
        controls = new PS4Controller();
        // The Close action quits the application in any game state.
        controls.GamePlay.Close.performed += ctx => Application.Quit();

    }

    void OnEnable()
    {
        controls.GamePlay.Enable();
    }

    void OnDisable()
    {
        controls.GamePlay.Disable();
    }


    void Start()
    {
        monBlood = 1000;
        playerBlood = 100;        
        monsterblood_text.text = monBlood.ToString();
        playerblood_text.text = playerBlood.ToString();
        Invincible = false;

        gameStart = true;
        gameWin = false;
        gameLost = false;


    }


    

    public void PlayerGetHit()
    {
        playerBlood -= 20;
        playerblood_text.text = playerBlood.ToString();
        // Setting Invincible stops AiWalking from hitting again until Update clears it, so a
        // monster that stays in contact costs 20 health per window rather than per frame.
        Invincible = true;
        // Starting at 100 and losing 20 per hit, the fifth hit brings health to 0 and loses the
        // game.
        if (playerBlood <= 0)
        {
            gameStart = false;
            gameLost = true;

            Destroy(Player);
            this.GetComponent<UIManager>().showLostUI();
        }
    }

    public void MonsterGetHit()
    {
        // Starting at 1000 and losing 5 per hit, the monster needs 200 bullet hits to win.
        monBlood -= 5;
        monsterblood_text.text = monBlood.ToString();

        if (monBlood <= 0)
        {
            gameStart = false;
            gameWin = true;

            Destroy(Monster);
            this.GetComponent<UIManager>().showWinUI();
            
        }
    }

    void Update()
    {
        if (gameStart)
        {
            timer_f += Time.deltaTime;
            timer_i = (int)timer_f;
            timer_text.text = timer_i.ToString();

            if (Invincible)
            {
                Invincible_item.SetActive(true);
                invincibleTimer_f += Time.deltaTime;
                invincibleTimer_i = (int)invincibleTimer_f;

                // Because the value is truncated to an integer, the window ends on the first frame
                // where at least 3 seconds have accumulated.
                if(invincibleTimer_i >= 3)
                {
                    invincibleTimer_f = 0;
                    invincibleTimer_i = 0;
                    Invincible = false;
                    Invincible_item.SetActive(false);
                }
            }
        }
    }
}
