/*
 * Lazily created downloader that fetches avatars one at a time. addHead registers a new path in
 * both allHeadSystem and the needDownload queue. DownloadUpdate, when nothing is in flight, moves
 * the head of the queue into needDownloadItem and asks Https to fetch it. setDownloadOver stores
 * the texture or requeues the item, empties the slot and fires event 120000.
 */
using UnityEngine;

public class WX_HeadManager {

    public DefaultSystemOfVector needDownload = new DefaultSystemOfVector();

    public WX_HeadSystem allHeadSystem = new WX_HeadSystem();

    /// <summary>
    /// The single in-flight download, or null when idle; a non-null value blocks DownloadUpdate
    /// from starting another.
    /// </summary>
    public WX_HeadItem needDownloadItem = null;


   private static  WX_HeadManager instance;

    public static WX_HeadManager Instance {
        get {
            if (instance == null) {
                instance = new WX_HeadManager();
            }
            return instance;
        }
    }

    public void addHead(string path) {
        StringBuffer sb = new StringBuffer();
        sb.append("准备添加" + path + "微信头象");
        if (path != null) {
            // A path that is already known is never queued again, even if its earlier download was
            // dropped after repeated failures.
            if (allHeadSystem.isContainsKey(path)) {
                sb.append("已存在 ");
                return;
            }
            WX_HeadItem item = new WX_HeadItem();
            item.path = path;
            needDownload.putData(item);
            allHeadSystem.putData(item);
            sb.append("放入待下载区");
        } else {
            sb.append("要下载的地址为空");
        }
    }

    //需要下载头象
    public void setDownloadOver(GzEventParam param , bool hasError = false) {
        // objParam must be an object array with the path first and, on success, a Texture2D
        // second. The result is applied to needDownloadItem, not looked up by path, so this must
        // answer the download most recently started.
        object[] objs = ((object[])param.objParam);
        string path = (string)objs[0];
        StringBuffer sb = new StringBuffer();
        sb.append("下载"+path+"完成");
        if (hasError) {
           needDownloadItem.errorCount++;
           sb.append(" 但是出错 次数为 "+needDownloadItem.errorCount);
            // Each failure increments the count. Counts 1 to 3 send the item to the back of the
            // queue, and the fourth failure (count 4) drops it with t2d left null, so a path is
            // tried at most four times.
            if (needDownloadItem.errorCount > 3) {
                sb.append("超过最大出错次数");
            } else {
                sb.append("没超最大次数,放到最后,准备再次下载");
                needDownload.putData(needDownloadItem);
            }
        } else {   
            Texture2D texture = (Texture2D)objs[1];
            sb.append("下载成功");
            needDownloadItem.t2d = texture;
        }
        // Emptying the slot lets the next DownloadUpdate start the next queued path.
        needDownloadItem = null;
        GzEventManager.Instance().triggerEvent(120000,null);
    }

 


    public void DownloadUpdate() {
        if (needDownloadItem == null) {
            StringBuffer sb = new StringBuffer();
            if (Instance.needDownload.size() > 0) {
                sb.append("需要下载头象" + Instance.needDownload.size());
                // Reads the head and then removes it. Both calls use raw position 0, which assumes
                // the queue starts its indexes at 0.
                needDownloadItem = (WX_HeadItem)Instance.needDownload.getSystemItemDataOfIndex(0);
                Instance.needDownload.removeOfIndex(0);
                sb.append("下载地址为" + needDownloadItem.path);
                Https.Instance.GetHandTexture(needDownloadItem.path, false);
            }
        }
    }

    /// <summary>
    /// Expects a path already given to addHead. The texture stays null until that path's download
    /// succeeds.
    /// </summary>
    public Texture2D getTexture(string path) {
        WX_HeadItem item = allHeadSystem.getWXItemOfKey(path);
        if (item.t2d != null) {
            return item.t2d;
        } else {
            return item.t2d;
        }
    }
}
