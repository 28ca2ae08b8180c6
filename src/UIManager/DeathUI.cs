using UnityEngine;

public class DeathUI : MonoBehaviour, IUIManager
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
