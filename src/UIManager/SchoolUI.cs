using UnityEngine;

public class SchoolUI : MonoBehaviour, IUIManager
{
    public CommonCloseDelegate onCloseEvent;

    public void Init()
    {
    }

    public void Show()
    {
    }

    public void Show(PeopleInfo info)
    {
    }

    public void Hide()
    {
    }
}
