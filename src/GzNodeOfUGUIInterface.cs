/*
 * Abstract MonoBehaviour whose subclasses must implement all five hooks. The first hook receives
 * the GzNodeOfUGUI they work with.
 */
using UnityEngine;

public abstract class GzNodeOfUGUIInterface : MonoBehaviour
{
	public abstract void setGzNode(GzNodeOfUGUI gzNode);

	public abstract void funLogic(int functionTypeIndex, int funIndex);

	public abstract void initFunName();

	public abstract void subRefreshAllBtnLogic(int funType, int funIndex);

	public abstract void setButtonLbl(GameObject go, string name);
}
