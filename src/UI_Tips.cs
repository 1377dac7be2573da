/*
 * Keeps a stack of short-lived tip messages on screen. ShowTips creates an item from res under
 * node, and at most max_tips stay alive, with the oldest destroyed first. updateLogic destroys
 * each item once its own destroyTime has counted below zero.
 */
using GzFrame;
using System;
using System.Collections.Generic;

using UnityEngine;

public class UI_Tips :Singleton<UI_Tips>
{
    void Start()
    {
        
    }

    public int max_tips = 5;
    public List<UI_TipsItem> lst = new List<UI_TipsItem>();
    public UI_TipsItem res;
    public GameObject node;

    public bool test_add = false;
    public string test_str = "这是一条公告";
    public int test_index = 0;
	public UI_TipsItem tempDestroyItem;
    // Update is called once per frame
    void Update()
    {
		if(test_add)
		{
			test_add = false;
			ShowTips(test_index + test_str);
			test_index++;
		}
		updateLogic();
    }

	public static void ShowTips(string str)
	{
		Singleton<UI_Tips>.Instance.addTipsLogic(str);
	}

	public void addTipsLogic(string str)
	{
		if (lst.Count >= max_tips)
		{
			UI_TipsItem item_delete = lst[0];
			GameObject.Destroy(item_delete.gameObject);
			lst.RemoveAt(0);
		}
		// Older tips move up one slot each: with two tips shown, lst[0] gets index 2 and lst[1]
		// gets index 1, while the new tip sits at 0. UI_TipsItem places each one at height times
		// index.
		int max = lst.Count;
		for(int i = 0;i < lst.Count;i++)
		{
			UI_TipsItem item = lst[i];
			item.setMoveIndex(max - i);
		}
		UI_TipsItem item_create = CreateTips(str);
		lst.Add(item_create);
	}

	public UI_TipsItem CreateTips(string str)
	{
		UI_TipsItem item = GameObject.Instantiate(res.gameObject).GetComponent<UI_TipsItem>();
		item.setText(str);
		// Setting parent keeps the world position, so local scale and position are reset
		// afterwards to put the tip at the node's origin.
		item.transform.parent = node.transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = Vector3.zero;
		return item;
	}

	public void updateLogic()
	{
		// Runs backwards so that RemoveAt does not shift items not yet visited.
		for(int i = lst.Count - 1;i >= 0;i--)
		{
			if (i >= 0 && i < lst.Count)
			{
				tempDestroyItem = lst[i];
				tempDestroyItem.destroyTime -= UnityEngine.Time.deltaTime;
				if (tempDestroyItem.destroyTime < 0)
				{
					lst.RemoveAt(i);
					GameObject.Destroy(tempDestroyItem.gameObject);
				}
			}
		}
	}




	public static void ShowDebugTips(string msg)
	{

	}
	public static void ShowDebugOfClient(string msg)
	{

	}

}
