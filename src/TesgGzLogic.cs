using UnityEngine;

public class TesgGzLogic : MonoBehaviour
{
    public bool initUserDataManager;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (initUserDataManager)
        {
            initUserDataManager = false;
            GzLogic.GetStackTraceModelNameLogic();
        }
    }
}
