/*
 * Server directory list of hot-update files, taken from CDN data or built by
 * HotDownManager.createDefaultLogic; lookups work as in HotDownSystem.
 */
using System.Collections.Generic;

using LitJson;



//这个是网络读取配置信息的列表
public class  HotDownSystemDir{


    public List<HotDownItemDir> datas = new List<HotDownItemDir>();

	public string encode()
	{
		return JsonMapper.ToJson (this);
	}


	public void putData(HotDownItemDir item)
	{
		datas.Add (item);
	}

	public string getBaseMessage()
	{
		StringBuffer sb = new StringBuffer ();
		sb.append("共有" + size() + "项");
		for (int i = 0; i < size(); i++)
		{
			sb.append(getItemOfIndex(i).getMessage());
		}
        return sb.getMessage();
    }


	public HotDownItemDir getItemOfKey( string key )
    {
		for (int i = 0; i < datas.Count; i++)
		{
			if (datas[i].getKey() == key)
			{
				return datas[i];
			}
		}

		return null;
	}
	

	public void removeOfIndex(int index)
	{
		if (index >= 0 && index < datas.Count)
		{
			datas.RemoveAt(index);
		}
	}

	/// <summary>
	/// Out-of-range indexes return null here and are ignored by removeOfIndex, so callers must
	/// check for null.
	/// </summary>
	public HotDownItemDir getItemOfIndex(int index)
    {
		if (index >= 0 && index < datas.Count)
		{
			return datas[index];
		}

		return null;
	}


	public int size()
	{
		return datas.Count;
	}

}
