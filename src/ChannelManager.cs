/*
 * Keeps one persistent object that reads the channel string from the SDK once, in Awake, and
 * reports which build channel is running by comparing it with fixed codes. Each Is method is an
 * exact string match, so an empty channel from a failed plugin call makes every check false.
 */
using UnityEngine;

public class ChannelManager : MonoBehaviour
{
    public static ChannelManager Instance;
    /// <summary>
    /// The codes must equal the plugin's channel strings exactly, leading zeros included.
    /// </summary>
    private const string TAPTAP = "0001007";
    private const string HAOYOU = "0001009";
    private const string CHANNEL233 = "0001028";
    private const string M4399 = "0001008";
    
    private const string CHANNEL360= "0001012";
    
    private const string dt360= "0001013";
    private const string ZTE = "0001010";
    private const string TOU_TIAO = "0001011";
    
    private const string OPPO = "0001004";
    private const string VIVO = "0001005";
    private const string XIAO_MI = "0001002";
    private const string HUAWEI_HAIWAI = "0001051";
    
    /// <summary>
    /// Null until Awake runs; the checks compare against it as stored and never refresh it.
    /// </summary>
    private string curChannelStr;
    
    void Awake()
    {
        // A duplicate is destroyed before InitChannel, so the channel is fetched only by the
        // surviving instance.
        if (Instance != null && this != Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        InitChannel();
    }

    private void InitChannel()
    {
        curChannelStr = SDK.GetChannel();

        Debug.LogError("渠道值：" + curChannelStr);
    }
    
    public bool Is233Channel()
    {
        return curChannelStr == CHANNEL233;
    }
    public bool IsTapTapChannel()
    {
        return curChannelStr == TAPTAP;
    }
    public bool IsHaoYouChannel()
    {
        return curChannelStr == HAOYOU;
    }
    public bool IsM4399()
    {
        return curChannelStr == M4399;
    }
    public bool Is360()
    {
        return curChannelStr == CHANNEL360;
    }
    public bool Is360dt()
    {
        return curChannelStr == dt360;
    }
    public bool IsZTE()
    {
        return curChannelStr == ZTE;
    }
    public bool IsTouTiao()
    {
        return curChannelStr == TOU_TIAO;
    }
    public bool IsOppo()
    {
        return curChannelStr == OPPO;
    }
    public bool IsVivo()
    {
        return curChannelStr == VIVO;
    }
    public bool IsXiaoMi()
    {
        return curChannelStr == XIAO_MI;
    }
    public bool IsHuaWeiHaiWai()
    {
        return curChannelStr == HUAWEI_HAIWAI;
    }

    /// <summary>
    /// 是否支持登录
    /// </summary>
    /// <returns></returns>
    public bool IsSupportLogin()
    {
        // Login is offered for exactly one channel code, the one IsHuaWeiHaiWai tests.
        return IsHuaWeiHaiWai();
    }
    
}
