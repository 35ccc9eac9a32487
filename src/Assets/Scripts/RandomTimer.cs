/*
 * Each time three seconds have accumulated, asks FubuWalking's AiWalking to reroll its speed, then
 * restarts the count from zero and drops the fractional remainder.
 */
using UnityEngine;

public class RandomTimer : MonoBehaviour
{
    float speed;
    float timer_f;
    int timer_i;

    public GameObject FubuWalking;
    void Start()
    {
        speed = 0.7f;
    }

    private void Update()
    {
        timer_f += Time.deltaTime;
        timer_i = (int)timer_f;

        

        if (timer_i >= 3)
        {
            FubuWalking.GetComponent<AiWalking>().randomSpeed();
            
            timer_i = 0;
            timer_f = 0;
        }
    }



}
