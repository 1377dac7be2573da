/*
 * A scene-wide guide image that closes itself with a short shrink. close sets one of two flags, a
 * normal close or a teach close. Update advances each flagged close every frame, shrinking x and y
 * until the run time passes updateColorCoefficient, then deactivates console. A normal close also
 * raises the teach count from 0 to 1, and it advances only on the default stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class imgGuide : MonoBehaviour
{
    
    static imgGuide instance;
    public static imgGuide Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(imgGuide)) as imgGuide;
            }
            return instance;
        }
    }

   

    public bool closeLogic = false;
    public float closeRunTime=0;

    public bool closeTeachLogic=false;
    public float closeTeachRunTime=0;

    public void close(bool teach = false){
        if(teach){
            // An inactive guide is left alone; Update would not run on it anyway.
            if(!gameObject.activeSelf){
                return;
            }
            
            closeTeachLogic=true;
            return;
        }else{
            SYRODOR_SDK.DebugLog("close");
            if(!gameObject.activeSelf){
                return;
            }


            // Only the first normal close increments the count; later closes leave it unchanged.
            if(Singleton<NormalPropUseStatics>.Instance.getTeachNum()==0){
                Singleton<NormalPropUseStatics>.Instance.addTeachNum();
            }

            closeLogic = true;
            return;
        }
    }
    void Update()
    {
        updateClose();
        updateTeachClose();
    }

    
    public AnimationCurve curveColor;
    public float updateColorCoefficient = 0.1f;

    public void updateClose(){
        // Away from the default stage the close pauses with its flag and timer kept, and it
        // resumes once the stage is the default again.
        if(!StageTempSystem.Instance().isDefaultStage())
        {
            return;
        }
        if(closeLogic){
            closeRunTime+=Time.deltaTime;

            // 0.5 / 0.2 is 2.5 per second, so with the default 0.1s limit the scale drops by about
            // 0.25. The two-value Vector3 constructor sets z to 0.
            gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x-(0.5f/0.2f*Time.deltaTime),gameObject.transform.localScale.y-(0.5f/0.2f*Time.deltaTime));

            if(closeRunTime>updateColorCoefficient){
                closeRunTime=0;
                closeLogic = false;
                // console is deactivated here, not this object, and the scale is not restored.
                console.SetActive(false);
            }
        }
    }

    public void updateTeachClose(){
        if(closeTeachLogic){
            closeTeachRunTime+=Time.deltaTime;

            gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x-(0.5f/0.2f*Time.deltaTime),gameObject.transform.localScale.y-(0.5f/0.2f*Time.deltaTime));

            if(closeTeachRunTime>updateColorCoefficient){
                closeTeachRunTime=0;
                closeTeachLogic = false;
                console.SetActive(false);
            }
        }
    }
    public GameObject console;
}
