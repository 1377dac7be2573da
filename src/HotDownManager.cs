/*
 * Decides which hot-update files to fetch by comparing the saved local list with the server
 * directory. Order: checkServerData takes the directory from CDN data; checkDataOfDownload loads
 * the local list and fills needDownSystem; beginDownload sends one request per file; checkDownOver
 * is polled until every listed item has sta 0 and then saves. New entries share one object between
 * localSystem and needDownSystem, so clearing sta is seen by both.
 */
using UnityEngine;

using System.Collections.Generic;


using LitJson;



public class HotDownManager :Singleton<HotDownManager> {

	//需要下载
	public const int S_NEED_DOWN = 1;
	//需要删除
	public const int S_NEED_DEL = 2;
	//什么事都没有
	public const int S_NULL = 0;


	public HotDownSystem localSystem;

    public HotDownSystemDir wwwSystem;


    //需要下载的列表
    public HotDownSystem needDownSystem = new HotDownSystem();


    public static char SPLIT_VALUE = ',';	


	public List<string> defaultFiles;


	public bool createDefault;

	public void Update(){

		// The flag is cleared first, so setting createDefault runs createDefaultLogic once on the
		// next Update call.
		if (createDefault)
		{
			createDefault = false;
			createDefaultLogic();
		}
	}

	//加载本地数据
	public void loadLocakData()
	{
		// Loads only once; missing or empty saved JSON gives an empty list, so every server file
		// becomes a download.
		if ( localSystem == null)
		{
			//加载数据
			string jsonData = GzSave.LoadDataOfJson("JS_HOT_DOWN_DATA_NEW");

			if (jsonData != null && jsonData.Length > 0)
			{
				localSystem = JsonMapper.ToObject<HotDownSystem>(jsonData);
			}
			else
			{
				localSystem = new HotDownSystem();
			}
			
		}
	}

	//检测服务器数据
	public void checkServerData()
	{
		
		Debug.Log("从服务器上拿文件");
		wwwSystem = Singleton<GameTempData>.Instance.CDN_Data.hotDownData;

        if (wwwSystem == null)
        {
            wwwSystem = new HotDownSystemDir();
        }
	}


	//检测是否有需要下载的文件
	public void checkDataOfDownload()
	{
		StringBuffer sb = new StringBuffer ();


		// An exception, for example while wwwSystem is still null, is logged and ends the
		// comparison with the lists only partly updated.
		try
		{

			//加载本地数据
			loadLocakData ();




			sb.append("热更文件比较");

			sb.append( "local"+ (localSystem == null).ToString()  );
			sb.append( "www"+ (wwwSystem == null).ToString()  );

			sb.append("本地共" + localSystem.size() + "个");
			HotDownItemDir wHDI;
			HotDownItem lHDI;


			//查看本地数据中是否有被删除的
			for (int i = localSystem.size() - 1; i >= 0; i--)
			{
				
				lHDI = localSystem.getItemOfIndex(i);

				wHDI = wwwSystem.getItemOfKey(lHDI.getKey());

				if (wHDI == null)
				{
					//从本地库中删除所有的文件
					lHDI.setSta(S_NEED_DEL);
					localSystem.removeOfIndex(i);

					sb.append("第" + i + "个网络没有,需要删除" +  lHDI.file_name);

				}
				
			}
			
			
			
			sb.append("网络共" + wwwSystem.size() + "项");

			//needAdd
			for (int i = 0; i < wwwSystem.size(); i++)
			{
				wHDI = wwwSystem.getItemOfIndex(i);

				lHDI = localSystem.getItemOfKey(wHDI.getKey());

				sb.append("第" + i + "项" +   wHDI.file_name );

				if (lHDI == null)
				{
					lHDI = wHDI.getCopyOfHotDownItem(S_NEED_DOWN);
					localSystem.putData(lHDI);

					sb.append("本地没有,需要添加");

                    needDownSystem.putData(lHDI);

				}
                else if (lHDI.edit == wHDI.edit)
                {
                    sb.append("本地有,版本相同,不变" + lHDI.edit + "," + wHDI.edit);
                }
                else
                {
                    // Any differing edit, higher or lower, triggers a download; the new edit is
                    // stored now and saved only when checkDownOver finds every file done.
                    lHDI.edit = wHDI.edit;
                    lHDI.setSta(S_NEED_DOWN);
                    sb.append("本地有,版本不同,需要下载" + lHDI.edit + "," + wHDI.edit);
                    needDownSystem.putData(lHDI);
                }
			}
		}
		catch (System.Exception e)
		{
			Debug.LogException (e);
		}

	}


	//开始下载文件
	public void beginDownload()
	{
		StringBuffer sb = new StringBuffer();
        sb.append("共有" + needDownSystem.size() +"个需要下载");
		HotDownItem lHDI;


		// Requests are only sent here; nothing waits for replies, so completion is tracked by
		// checkDownOver.
		for (int i = 0; i < needDownSystem.size () ; i++)
		{
			lHDI = needDownSystem.getItemOfIndex(i);
			
			SendProtocolLogic.SendProtocol_GetHotDownData( lHDI.file_name);

			sb.append("第" + i + "个文件是" + lHDI.file_name);
		}
		Debug.LogError (sb.getMessage ());
	}


	//检查是否全部下载完了

	public bool checkDownOver()
	{

		bool isOver = false;
		StringBuffer sb = new StringBuffer();

        sb.append("共有" + needDownSystem.size() + "个文件需要检测");

        HotDownItem lHDI;
		int num = 0;

		//遍历需要下载的列表

		for (int i = 0; i < needDownSystem.size () ; i++)
		{
			lHDI = needDownSystem.getItemOfIndex(i);

			sb.append("第" + i + "个文件" + lHDI.file_name);
			// Three listed files with one still at sta 1 give num 1, return false and skip the
			// save; an empty list counts as finished and saves at once.
			if (lHDI.getSta() == 0)
			{
				sb.append("已完成");
			}
			else
			{
				sb.append("未完成");
				num ++ ;
			}

		}

		if (num > 0)
		{
			sb.append("还有" + num + "个未完成");
		}
		else
		{
			//保存整个列表
			GzSave.SaveDataOfJson("JS_HOT_DOWN_DATA_NEW", localSystem.encode());

			isOver = true;
			sb.append("都下载完成");
		}


		return isOver;
	}

	//创建默认的方法
	public void  createDefaultLogic()
	{
		// Gives each name in defaultFiles edit 1, wraps the list in Protocol_ExamineVer and logs
		// the JSON; nothing is stored or sent.
		HotDownSystemDir hds = new HotDownSystemDir ();
		HotDownItemDir hdi;
		
		for (int i = 0; i < defaultFiles.Count; i++)
		{
			hdi = new HotDownItemDir();
			hdi.file_name = defaultFiles[i];
			hdi.edit = 1;
			hds.datas.Add(hdi);
		}

		Debug.Log (hds.encode ());

		Protocol_ExamineVer pevHD = new Protocol_ExamineVer ();
		pevHD.hotDownData = hds;
		string msg = pevHD.encode ();
        Debug.LogError(msg);
    }
		
}
