/*
 * Compile-time switches, all true, for ad, payment and channel logging.
 */
using UnityEngine;

/// <summary>
/// 日志管理
/// </summary>
public class LogConst : MonoBehaviour
{
    public const bool AD_LOG = true;
    public const bool PAY_LOG = true;
    public const bool CHANNEL_LOG = true;
    


}
