using UnityEngine;

public class DuBoUI : MonoBehaviour, IUIManager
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
