/*
 * Holds ad settings: four show flags, each true by default, a tip-panel flag and three timing
 * values defaulting to 3, 1 and 1. ToString prints the three timings and isHaveTipPanel, one per
 * line.
 */
using System.Text;

using UnityEngine;



/// <summary>
/// 广告登陆数据
/// </summary>
public class AdHttpData
{
    public  bool isHaveTipPanel ;
    public int interAdOffTime = 3;
    public int interFirstTime = 1;
    public int fullScreenLateTime = 1;
    public bool isShowInsertAd = true;
    public bool isShowBanner = true;
    public bool isShowFullScreen = true;
    public bool isShowVedioAd = true;

    public override string ToString()
    {
       StringBuilder sb = new StringBuilder();
        sb.Append("interAdOffTime : ").Append(interAdOffTime).Append("\n");
        sb.Append("interFirstTime : ").Append(interFirstTime).Append("\n");
        sb.Append("fullScreenLateTime : ").Append(fullScreenLateTime).Append("\n");
        sb.Append("isHaveTipPanel : ").Append(isHaveTipPanel).Append("\n");
        return sb.ToString();
    }












}
