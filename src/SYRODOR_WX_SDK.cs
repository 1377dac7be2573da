/*
 * Entry points for sharing text and images to WeChat; both bodies are empty, so calling either has
 * no effect.
 */
using UnityEngine;

public class SYRODOR_WX_SDK : Singleton<SYRODOR_WX_SDK> {
    // 分享文本信息到微信
    public static void shareText(string str) {
		 
    }

    // 分享图片信息到微信
    public static void shareImg(string str) {
		 
    }

   
}
