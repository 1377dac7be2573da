/*
 * Logs GzEventManager's base message as an error once each time test_print is ticked in the
 * inspector.
 */
using UnityEngine;

/// <summary>
/// 测试玩家行为事件
/// </summary>
public class Test_GzEvent : MonoBehaviour
{

    public bool test_print;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (this.test_print)
        {
            // Cleared first so the log fires only once per toggle.
            this.test_print = false;
            this.test_printLogic();
        }
    }

    public void test_printLogic() {
        Debug.LogError(GzEventManager.Instance().getBaseMessage());
    }
}
