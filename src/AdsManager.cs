/*
 * Keeps one persistent ad object that forwards each request to the static SDK bridge, and quits
 * the game through the SDK when Escape is released. Rewarded video results come back through
 * VedioHandler, which passes only successes to whatever videoCallBack a caller has set.
 */
using UnityEngine;

	public class AdsManager : MonoBehaviour {

		public static AdsManager Instance;
		public delegate void VideoCb(bool res);

		public VideoCb videoCallBack = null;
		void Awake()
		{
			// A second copy destroys its whole GameObject and returns, so Instance keeps pointing
			// at the first.
			if (Instance != null && this != Instance)
			{
				Destroy (this.gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad (this.gameObject);
		}

		void Update()
		{
			if (Input.GetKeyUp (KeyCode.Escape))
			{
				SDK.exitGame ();
			}
			
		}
		/**
		 * 展示全屏广告 
		 **/
		public void ShowFullScreenAd(int code,System.Action<bool> fullScreenHandler)
		{
			SDK.PlayFullScreenInterst(code, fullScreenHandler);
		}
		/**
		 * 展示插屏 
		 * 
		 **/
		public void ShowInsertAd(int code)
		{
		Debug.LogError ("请求播放插屏广告！！！！！！！！！" + code);
			SDK.playScreenAd(code,null);
		}
		/// <summary>
		/// 展示视频广告.
		/// </summary>
		public void ShowVedioAd(int code)
		{
		Debug.LogError ("请求播放视频广告！！！！！！！！！:" + code);
			SDK.playVideoAd (code, VedioHandler);
		}

		public void ShowBanner()
		{
		Debug.LogError ("请求banner广告！！！！！！！！！");
		SDK.showBanner();
		}
		
		public void VedioHandler(bool res)
		{
		Debug.LogError ("获得视频广告回调！！！！！！ res:" + res);
			if (res && videoCallBack != null)
			{
				videoCallBack (res);
			}
		}
		
		public void HideBanner()
		{
			SDK.hideBanner();
		}
	}
