/*
 * Bridges the game to a Java plugin class on Android. SDK wraps each plugin call in a try/catch,
 * gets the class lazily, and reports failure to callbacks as false. Asynchronous results arrive
 * through AdPlayCallback, which Java invokes off the Unity main thread; it queues them in
 * MainPool, whose Update runs them on the main thread on a later frame. Calls that find no Java
 * class, or that throw, report false synchronously instead, so a callback may run either
 * immediately or on a later frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Implements the Java callback interface named in the base constructor; Java finds OnResult by
/// name, so renaming it breaks delivery.
/// </summary>
public class AdPlayCallback : AndroidJavaProxy
{
  
    private Action<bool> callback;


    public AdPlayCallback(Action<bool> _callback) : base("com.tomato.plugins.callbacks.BooleanResultCB")
    {
        Debug.LogError("BooleanResultCB new...");
        callback = _callback;
    }
    //这个类名不能写错
    void OnResult(bool ret)
    {
        // A null callback is dropped here, so callers may pass null and still get the ad played
        // without a result.
        if (callback == null)
        {
            return;
        }

        //unity 回调必须放置在主线程
        MainPool.AddItem(new MainPoolItem()
        {
            callback = callback,
            result = ret
        });
        
       
    }
    
}
  
/// <summary>
/// Runs queued results on the Unity main thread; TryInit creates its one object.
/// </summary>
class MainPool : MonoBehaviour
    {
        static MainPool mInstance = null;
        /// <summary>
        /// Static and shared between the Java thread that adds and the main thread that drains,
        /// hence the lock around every add and removal.
        /// </summary>
        static List<MainPoolItem> queue = new List<MainPoolItem>();
        int count = 0;
        public static void AddItem(MainPoolItem item)
        {
            lock (queue)
            {
                queue.Add(item);
            }

        }
        public static void TryInit()
        {
            // In the editor no pool object is made, so anything queued there is never run.
            if (Application.isEditor)
            {
                return;
            }


            if (mInstance != null)
            {
                return;
            }

            // AddComponent runs Awake at once, which sets mInstance, so later calls return early.
            GameObject go = new GameObject("MainPoolObject");
            go.AddComponent<MainPool>();
           
        }
        
        void Awake()
        {
            mInstance = this;

            DontDestroyOnLoad(this.gameObject);
            
        }

        /// <summary>
        /// Drains the whole queue each frame in order of arrival; items added while draining are
        /// run in the same frame.
        /// </summary>
        void Update()
        {
            count++;
            if (queue.Count == 0)
            {
                return;
            }
            while (queue.Count > 0)
            {
                MainPoolItem item;
                lock (queue)
                {
                    item = queue[0];

                    queue.RemoveAt(0);
                }

                // The callback runs after the lock is released, so a slow callback never holds up
                // the Java thread waiting in AddItem.
                item.callback(item.result);
                
            }

        }

    }
  public class MainPoolItem
    {
        public Action<bool> callback;
        public bool result;
    }
/// <summary>
/// Static facade over the plugin's static methods; each public method catches and logs exceptions
/// instead of passing them on.
/// </summary>
public class SDK{
    private static AndroidJavaClass mJava;

    /// <summary>
    /// Video positions are negative and interstitial or banner positions positive, matching the
    /// sign checks in playScreenAd and playVideoAd.
    /// </summary>
    public static int AD_OFFLINE = -4;
    public static int AD_BUFF = -3;
    public static int AD_SETTLE_DOUBLE = -2;
    public static int AD_FREE_COIN = -1;

    public static int AD_BANNER = 2;
    public static int AD_INTER = 3;
    

    /// <summary>
    /// Ensures the main-thread pool exists before any callback can be registered, then creates the
    /// Java class handle once; if creation throws, null is returned, callers treat it as
    /// unavailable, and the next call tries again.
    /// </summary>
    static AndroidJavaClass getJava()
    {
        

        try
        {
            MainPool.TryInit();
            if (mJava == null)
            {
                mJava = new AndroidJavaClass("com.tomato.plugins.PluginAPI");    
            }
        }
        catch(Exception e)
        {
            Debug.LogError("getJava >> " + e.Message);
        }

        return mJava;
    }
    
   
    public static void exitGame()
    {
    Debug.LogError("调用退出");
        try
        {
            var java = getJava();
            if (java != null)
            {
                java.CallStatic ("exitGame");            
            }
        }
        catch(Exception e)
        {
            Debug.LogError("退出报错:" + e.Message);
        }
    }



    /// <summary>
    /// Builds a fresh AdPlayCallback per request so each result reaches only its own handler; with
    /// no Java class or on an exception the handler gets false straight away.
    /// </summary>
    public static void PlayFullScreenInterst(int pos,Action<bool> callback)
    {
        try
        {
            var java = getJava();
            if (java == null)
            {
                if (callback != null)
                {
                    callback(false);
                }
            }
            else
            {
                java.CallStatic ("playFullVideo",pos,new AdPlayCallback(callback) );
            }
        }
        catch(Exception e)
        {
            Debug.LogError("播放广告报错:" + e.Message);
            if (callback != null)
            {
                callback(false);
            }
        }
    }


    /// <summary>
    /// 插屏广告（正数）
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="callback"></param>
    public static void playScreenAd(int pos,Action<bool> callback)
    {
        // A wrong sign is only logged; the ad request still goes ahead with that position.
        if (pos < 0)
        {
            Debug.LogError("插屏广告的位置编号应该大于0");
        }
        playScreenOrVideoAd (pos, callback);
    }

    /// <summary>
    /// 视频广告 （负数）
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="callback"></param>
    public static void playVideoAd(int pos,Action<bool> callback)
    {
        if (pos > 0)
        {
            Debug.LogError("视频广告的位置编号应该小于0");
        }
        playScreenOrVideoAd (pos, callback);
        
    }
    
    /// <summary>
    /// 显示隐私协议
    /// </summary>
    public static void showUserProtocol()
    {
        try
        {
            var java = getJava();
            if (java != null)
            {
                java.CallStatic("showUserProtocol");
            }
        }
        catch(Exception e)
        {
            Debug.LogError("用户隐私:" + e.Message);
        }
    }

    /// <summary>
    /// 展示banner广告
    /// </summary>
    public static void showBanner()
    {
        try
        {
            var java = getJava();
            if (java != null)
            {
                java.CallStatic("showBanner");
            }
        }
        catch(Exception e)
        {
            Debug.LogError("showBanner:" + e.Message);
        }
    }

    /// <summary>
    /// 隐藏banner广告
    /// </summary>
    public static void hideBanner()
    {
        try
        {
            var java = getJava();
            if (java != null)
            {
                java.CallStatic("hideBanner");
            }
        }
        catch(Exception e)
        {
            Debug.LogError("hideBanner:" + e.Message);
        }
    }

    /// <summary>
    /// 隐藏原生广告
    /// </summary>
    public static void hideNative()
    {
        try
        {
            var java = getJava();
            if (java != null)
            {
                java.CallStatic("hideNative");
            }
        }
        catch(Exception e)
        {
            Debug.LogError("hideNative:" + e.Message);
        }
    }
    
		/// <summary>
        /// 播放原生广告
        /// </summary>
        public static void playNative(int pos,int xOfLeftBottom,int yOfLeftBottom,int width,int height,Action<bool> callback)
        {
            try
            {
                var java = getJava();
                if (java == null)
                {
                    if (callback != null)
                    {
                        callback (false);
                    }
                }
                else
                {
                    // Position, lower-left corner and size are passed to the plugin as given, with
                    // no checks.
                    java.CallStatic("playNative",pos,xOfLeftBottom,yOfLeftBottom,width,height,new AdPlayCallback(callback) );
                }
            }
            catch(Exception e)
            {
                Debug.LogError("播放原生广告报错:" + e.Message);
                if (callback != null)
                {
                    callback (false);
                }
            }
        }
    
    
/// <summary>
/// OPPO渠道跳转OPPO游戏（配置在java中）
/// </summary>
    public static void OppoMoreGame()
    {
        try
        {
            var java = getJava();
            if (java != null)
            {
                java.CallStatic("moreGame");
            }
        }
        catch(Exception e)
        {
            Debug.LogError("OppoMoreGame:" + e.Message);
        }
        
    }
   
    
    /// <summary>
    /// 是否还有视频广告点位
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static bool checkCanPlayVideoAtPos(int pos)
    {
        try
        {
            var java = getJava();
            if (java == null)
            {
                return false;
            }
            // Returns the plugin's answer for this position, with 1 passed as the second argument;
            // an unavailable class or an exception gives false.
            return java.CallStatic<bool>("checkCanPlayAtPosition", pos, 1);
           
        }
        catch(Exception e)
        {
            Debug.LogError("checkCanPlayAtPos:" + e.Message);
        }
        return false;
    }

    /// <summary>
    /// 获取uid
    /// </summary>
    /// <returns></returns>
    public static string getUid()
    {
        try
        {
            var java = getJava();
            if (java == null)
            {
                // getUid returns an empty string when the plugin cannot be reached or the call
                // throws.
                return string.Empty;
            }
            return java.CallStatic<string>("getUid");
        }
        catch(Exception e)
        {
            Debug.LogError("getUid:" + e.Message);
        }
        return string.Empty;
    }

    /// <summary>
    /// Shared path for both interstitial and video requests; the position, sign included, goes to
    /// the single plugin method playScreenOrVideo.
    /// </summary>
    private static void playScreenOrVideoAd(int pos,Action<bool> callback)
    {   
        try
        {
            var java = getJava();
            if (java == null)
            {
                if (callback != null)
                {
                    callback(false);
                }
            }
            else
            {
                java.CallStatic ("playScreenOrVideo",pos,new AdPlayCallback(callback) );
            }
        }
        catch(Exception e)
        {
            Debug.LogError("播放广告报错:" + e.Message);
            if (callback != null)
            {
                callback(false);
            }
        }
        
    }
    

    /// <summary>
    /// 打点 记录类（统计功能）
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="eventValue"></param>
    public static void sendEvent(string eventName,string eventValue)
    {
        // The event is logged even when the plugin is unavailable, before any call is tried.
        Debug.LogError("打点事件key:" + eventName + "  参数： " + eventValue);
        try
        {
            var java = getJava();
            if (java == null)
            {
                return;
            }
            java.CallStatic("sendEvent",eventName, eventValue);
        }
        catch(Exception e)
        {
            Debug.LogError("sendEvent:" + e.Message);
        }
    }

   
    /**
	 * 获取渠道包Channel 
	 */
    public static string GetChannel()
    {
        try
        {
            // ChannelManager reads this once at startup; an empty result matches none of its
            // channel codes.
            var java = getJava();
            if (java == null)
            {
                return string.Empty;
            }
            return java.CallStatic<string>("getChannel");
        }
        catch(Exception e)
        {
            Debug.LogError("getUid:" + e.Message);
        }
        return string.Empty;
    }
    
    /// <summary>
    /// 登录方法（华为渠道）
    /// </summary>
    /// <param name="callback"></param>
    public static void Login(Action<bool> callback)
    {
        try
        {
            var java = getJava();
            if (java == null)
            {
                Debug.LogError("登陆失败 接口错误");
                if (callback != null)
                {
                    callback(false);
                }
            }
            else
            {
                // Login reuses AdPlayCallback, so the login result is also delivered as a bool on
                // the main thread through MainPool.
                java.CallStatic("login", new AdPlayCallback(callback));
            }
        }
        catch(Exception e)
        {
            Debug.LogError("getUid:" + e.Message);
        }
    }


}
