using UnityEngine;

public class NetWorkTime : MonoBehaviour
{
    public NetWorkTimeDelegate onNetWorkTimeDelCallBack;

    public void InitTime()
    {
    }
}
