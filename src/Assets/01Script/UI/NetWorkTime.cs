using UnityEngine;

/// <summary>
/// 网络时间 (没有时间服务器, 取本机时间)
/// </summary>
public class NetWorkTime : MonoBehaviour
{
    public NetWorkTimeDelegate onNetWorkTimeDelCallBack;

    public void InitTime()
    {
        onNetWorkTimeDelCallBack(TimeState.state_success);
    }
}
