/*
 * An empty component; attaching it adds no behaviour.
 */
using UnityEngine;

public class GameSignItem : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
