/*
 * A MonoBehaviour whose Start and Update bodies are empty, so it does nothing each frame.
 */
using UnityEngine;
using DG.Tweening;

public class BattleLogic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
