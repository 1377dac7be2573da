/*
 * Marker component on a view: refreshCurType reads its key's state from RedDotVatSystem and shows
 * or hides its own GameObject. The key's entry must already exist, created by a first
 * setRedDotValue call.
 */
using UnityEngine;

//所有View贴的红点管理器
//红点数据如何设置

public class ViewRedDotItem : MonoBehaviour, ABS_SystemItemDataOfLong
{
	public long redDotKey;
	public long getKey() {
		return redDotKey;
	}

	public string getMessage() {
		return "";

	}

	//设置位置
	public void setPos(Vector3 pos) {
		gameObject.transform.localPosition = pos;
	}
	public void setActive(bool yn) {
		gameObject.SetActive(yn);
	}
	public void setKey(long _redDotKey) {
		redDotKey = _redDotKey;
	}
	
	//刷新当前的红点 
	public void refreshCurType() {
		RedDotVatItem redDotItem=	RedDotVatSystem.GetInstance().getItemOfRedDotKey(this.getKey());
		setActive( redDotItem.isShowRedDot());
	}
}
