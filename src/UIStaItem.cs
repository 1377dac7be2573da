/*
 * A status lamp that only recolors its assigned Image. Each set method replaces the color
 * outright, so the last call wins, and init resets the lamp to white.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStaItem : MonoBehaviour
{
    public Image img;


    #region 方法
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void init()
    {
        setWhite();
    }

    public void setWhite()
    {
        img.color = Color.white;
    }

    public void setRed()
    {
        img.color = Color.red;
    }

    public void setYellow()
    {
        img.color = Color.yellow;
    }

    public void setGreen()
    {
        img.color = Color.green;
    }

    public void setBlack()
    {
        img.color = Color.black;
    }

    public void setOrange()
    {
        // Built from RGB 1, 0.5, 0 with the default alpha of 1, since Color has no orange
        // constant.
        img.color = new Color(1, 0.5f, 0);
    }

    public void setBlue()
    {
        img.color = Color.blue;
    }
    #endregion

}
