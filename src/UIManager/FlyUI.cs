using UnityEngine;

public class FlyUI : MonoBehaviour, IUIManager
{
    public void Init()
    {
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    public void UpdateInfo()
    {
    }
}
