/*
 * Lazily created registry of red-dot view components keyed by long. The add methods attach a
 * ViewRedDotItem, set its key, hide it and register it. The refresh methods ask one item, or all
 * of them, to refresh their type.
 */
using UnityEngine;

using System.Collections.Generic;


public class ViewRedDotSystem : ABS_SystemOfMapOfLong {


	private static ViewRedDotSystem instance;

	public static ViewRedDotSystem GetInstance()
	{
		if (instance == null)
		{
			instance = new ViewRedDotSystem ();	
		}

		return instance;
	}

	public override void putData (ABS_SystemItemDataOfLong data)
	{
		// Anything that is not a ViewRedDotItem is silently dropped, which the casts in
		// getItemOfRedDotKey and refreshAllType rely on.
		if (data is ViewRedDotItem) {
		
			abs_putData (data);
		}

	}

	public ViewRedDotItem getItemOfRedDotKey(long key)
	{
		return (ViewRedDotItem)getItemOfKey (key);
	}

	//添加一个红点的显示
	public void addViewRedDotItem(long key,GameObject _pathRoot,Vector3 pos)
	{
		GameObject redDotPrefab = GameObject.Instantiate (Resources.Load<GameObject> ("ui/red_dot/RedDotItem"));
		// Position and unit scale are set after parenting, so they apply relative to _pathRoot.
		redDotPrefab.transform.parent = _pathRoot.transform;
		redDotPrefab.transform.localPosition = pos;
		redDotPrefab.transform.localScale = Vector3.one;

		ViewRedDotItem vrdi = redDotPrefab.GetComponent<ViewRedDotItem> ();
		vrdi.setKey (key);
		vrdi.setActive( false );

		putData (vrdi);
	}

	//添加一个红点的显示
	public void addViewRedDotItemOfDefinePrefab( long key, GameObject redDotPrefab  ){

		// Unlike addViewRedDotItem, this uses the given object as it is, without instantiating or
		// moving it.
		ViewRedDotItem vrdi = redDotPrefab.GetComponent<ViewRedDotItem> ();
		vrdi.setKey (key);
		vrdi.setActive( false );

		putData (vrdi);
	}

	public void refreshAllType(  )
	{
		List<ABS_SystemItemDataOfLong> list = getAllData ();
		int _len = list.Count;
		for (int i = 0; i < _len; i++) {
			( (ViewRedDotItem) list[i] ).refreshCurType ();
		}
	}

	//刷新类型
	public void refreshCurType(long key)
	{
		ViewRedDotItem vitem = getItemOfRedDotKey(key);

		if (vitem != null) {
			vitem.refreshCurType ();
		} else {
			Debug.LogError ("key为：" + key + "红点视图数据不存在");

		}


	}
}
