/*
 * Keeps one PlatformControl alive across scene loads, reachable through Instance, and declares
 * delegate types for callbacks that take a bool or a string result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlatformControl : MonoBehaviour {
	static bool isVideoPlay = true;
	 
	 
	public delegate void ADSDKDelegate(bool result);
	public ADSDKDelegate sdkCallBack;

	public delegate void NATIVESDKDelegate(string result);
	public NATIVESDKDelegate nativeCallBack;

	private float adsTime;
	public static string channel;

 
	public static PlatformControl Instance { get; private set; }
	 
	protected void Awake() {
		// When Instance is already set, this copy destroys its own GameObject at once and returns,
		// so the first instance is kept and later duplicates never replace it.
		if (Instance) {
			DestroyImmediate(gameObject);
			return ;
		}

		Instance = this;
		// Keeps this GameObject through scene changes, so Instance stays valid.
		DontDestroyOnLoad(gameObject);
	}

	void Start() {
		 
	}

	/// <summary>
	/// Matches ADSDKDelegate's signature, so it can be assigned to sdkCallBack as a callback that
	/// does nothing.
	/// </summary>
	public void nullCallBack(bool result) {
		 
	}

	 


	#region android
	
	public AndroidJavaObject GetAndroidObject() {
		return  null;
	}
	

	IEnumerator ADSTIME() {
		 
		yield break;
	}

	public void SDKCallBack(params object[] args) {
		 
	}

	public void UnityCallAndroid(params object[] args) {
	}

	public void AndroidCallUnity(string value) {
	 
	}

	#endregion

	#region ios
	public void UnityCallIOS(params object[] args) {
	 
	}

	public void IOSCallUnity(string value) {
	 
	}
	 
	#endregion

	int curTime = 0;
	 
	void Update() {
	 
		 
	}
}
