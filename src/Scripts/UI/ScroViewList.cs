using System.Collections.Generic;
using UnityEngine;

public class ScroViewList : MonoBehaviour
{
    public ScroViewUpdateDelegate onUpdateDelegate;
    public ScroViewClickDelegate onClickDelegate;

    public void InitInfo()
    {
    }

    public void UpdateShow(List<CellDataInfo> datalist, bool b)
    {
    }
}
