using UnityEngine;

/// <summary>
/// 网络时间 (没有时间服务器, 取本机时间)
/// </summary>
public class NetWorkTime : MonoBehaviour
{
    public NetWorkTimeDelegate onNetWorkTimeDelCallBack;

    /// <summary>
    /// Reports success right away, so onNetWorkTimeDelCallBack must be set before this call.
    /// </summary>
    public void InitTime()
    {
        onNetWorkTimeDelCallBack(TimeState.state_success);
    }

    // 今天的日期 (签到 每日广告次数)
    public System.DateTime GetToday()
    {
        // Local date with the time part cut off.
        return System.DateTime.Now.Date;
    }
}
