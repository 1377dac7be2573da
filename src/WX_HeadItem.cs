/*
 * One avatar download entry, keyed by its path, holding the texture after a successful load and
 * the failure count that WX_HeadManager uses for retries.
 */
using UnityEngine;


public class WX_HeadItem : ABS_SystemItemData {
	//头象地址
	public string path;
	//获得的图片
    public Texture2D t2d;
    public int errorCount;

    public string getKey() {
        return path;
    }

    public string getMessage() {
        StringBuffer sb = new StringBuffer();
        sb.append(path + " : loadover" + (t2d!=null));
        return sb.getMessage();
    }
}
