/*
 * Keeps the on/off state of every red-dot marker in a map keyed by its RedDotConstant value.
 * setRedDotValue creates the item on first use and updates it afterwards. It then asks
 * ViewRedDotSystem to refresh the views for that key, so state and display change together.
 */
using UnityEngine;
using DG.Tweening;
//复杂逻辑红点控制系统

public class RedDotVatItem : ABS_SystemItemDataOfLong {
	//红点值
	long redDotKey;
	bool redDotValue;
	private RedDotVatItem() { }

	public RedDotVatItem(long _redDotkey, bool _redDotValue = false)
	{
		redDotKey = _redDotkey;
		redDotValue = _redDotValue;
	}

	public long getKey() {
		return redDotKey;
	}

	public string getMessage() {
		return "";
	}
	public void setRedDotValue(bool yn) {
		redDotValue = yn;
	}
	public bool isShowRedDot () {
		return 	redDotValue ;	
	}
}
public class RedDotVatSystem : ABS_SystemOfMapOfLong {
	private static RedDotVatSystem instance = null;

	public static RedDotVatSystem GetInstance() {
		if (instance == null) {
			instance = new RedDotVatSystem();
		}
		return RedDotVatSystem.instance;
	}

	/// <summary>
	/// Items of any other type are dropped without notice.
	/// </summary>
	public override void putData(ABS_SystemItemDataOfLong data) {
		if (data is RedDotVatItem) {
			abs_putData(data);
		}
	}
	public RedDotVatItem getItemOfRedDotKey(long key) {
		return (RedDotVatItem)getItemOfKey(key);
	}

	public void setRedDotValue(long key, bool value) {
		RedDotVatItem redDotItem = getItemOfRedDotKey(key);
		if (redDotItem == null) {
			putData(new RedDotVatItem(key, value));
		} else {
			redDotItem.setRedDotValue(value);
		}

		ViewRedDotSystem.GetInstance().refreshCurType(key);
	}
}
