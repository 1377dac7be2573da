/*
 * Local record of one hot-update file: file_name is its key, edit its version and content its
 * body. sta 0 means nothing to do and 1 means a download is needed.
 */
using UnityEngine;


using LitJson;

//文件的数据格式
public class HotDownItem : ABS_SystemItemData{

	 public string file_name;
	 public int edit;
	 public string content;   //文件的具体内容
	
	//状态 0 什么事都不做  1需要下载 
	protected int sta;


	public string getKey(){
		return file_name;
	}
	

	public string getMessage ()
	{
		return JsonMapper.ToJson( this );
	}

	//获取拷贝
	public HotDownItem getCopy(int _sta = 0)
	{
		HotDownItem hdi = JsonMapper.ToObject<HotDownItem> (encode ());
		hdi.sta = _sta;
		return hdi;
	}

	public string encode()
	{
		return JsonMapper.ToJson (this);
	}

	public void setSta(int newSta)
	{
		sta = newSta;
	}

	public int getSta()
	{
		return sta;
	}

	//设置内容
	public void setContent(string _con)
	{
		content = _con;
		// Clearing sta here is what HotDownManager.checkDownOver counts as finished.
		sta = 0;
	}

	//获取内容
	public string getContent()
	{
		return content;
	}
}
