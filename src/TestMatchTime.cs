/*
 * Once a second, works out how many whole seconds remain until GameMatchData's client match end
 * time and shows the result in diffTime.
 */
using System;
using UnityEngine;

public class TestMatchTime : MonoBehaviour
{

    public long endMatchTime;

    public long curMatchTime;

    public int diffTime;
    
    public float delayTime;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        delayTime += Time.deltaTime;
        if (delayTime > 1.0f)
        {
            delayTime = 0;
            updateLogic();
        }
    }

    public void updateLogic()
    {
        endMatchTime = Singleton<GameMatchData>.Instance.clientMatchEndTime;
        curMatchTime = DateTime.Now.Ticks;
        // Dividing by 1000 then 10000 turns 100 ns ticks into seconds, truncated: 25,000,000 ticks
        // gives 2; a past end time is clamped to 0 below.
        diffTime = (int)((endMatchTime - curMatchTime) / 1000 / 10000);
        if (diffTime < 0)
        {
            diffTime = 0;
        }
    }
}
