// Stand-in for the in-game log viewer component `Reporter` (global namespace), of which the game sets
// only the static flag that keeps it across scenes.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public static bool donot_destroy;
}
