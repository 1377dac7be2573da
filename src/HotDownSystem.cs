/*
 * Serializable list of local hot-update file records with lookup by file name or index;
 * HotDownManager keeps its local and to-download lists in this type and saves them through encode.
 */
using System.Collections.Generic;

using LitJson;



//这个是管理文件的数据格式
public class  HotDownSystem{
	
	
	public List<HotDownItem> datas = new List<HotDownItem> ();


    public void putData(HotDownItem item)
	{
		datas.Add (item);
	}

	/// <summary>
	/// Linear scan: with duplicate names the first match wins, and a missing name gives null.
	/// </summary>
	public HotDownItem getItemOfKey( string key )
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

	public HotDownItem getItemOfIndex(int index)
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


	public string encode()
	{
		return JsonMapper.ToJson (this);
	}

	//根据文件名获取文件夹中的内容
	public string getContentOfHotDown(string fileName)
	{
		HotDownItem hdi = getItemOfKey(fileName);

		if (hdi == null)
		{
			return null;
		}

		string content = hdi.getContent ();
		// A missing file and empty or null content both give null.
		if (content != null && content.Length > 0)
		{
			return content;
		}

		return null;
	}



}
