using UnityEngine;

public class ChengJiuUI : MonoBehaviour, IUIManager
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
}
