using GzFrame;

using UnityEngine;
using UnityEngine.UI;
public class UI_TipsItem:MonoBehaviour
{
	public int index = 0;
	public Text txt;
    public int height = 80;
    public float destroyTime = 3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	public void setText(string str)
	{
		txt.text = str;
	}
	public void show()
	{
		gameObject.SetActive(true);
		showAni();
	}
	public void hide()
	{
		gameObject.SetActive(false);
	}
	public void showAni()
	{
		transform.localPosition = new Vector3(0, height * index, 0);
	}

	public void setMoveIndex(int _index)
	{
		index = _index;

		showAni();
	}


}
