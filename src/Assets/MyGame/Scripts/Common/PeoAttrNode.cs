/*
 * Shows seven person attributes as labelled numbers plus a radar chart. Init must run first: it
 * caches the label Text components "attrtext_0" to "attrtext_6" under attrNodeText. UpdatePeoAttr
 * reads each attribute into a Vector2 array. UpdateInfo then clears the chart, writes
 * "name(value)" labels and passes the array to the chart.
 */
using UnityEngine;
using UnityEngine.UI;

public class PeoAttrNode : MonoBehaviour {

    [SerializeField] private Transform attrNodeText;
    [SerializeField] private RadarMap radarmap;
    private Text[] peoAttrTextarr = new Text[7];

    public void Init() {
        for (int i = 0; i < peoAttrTextarr.Length; i++) {
            Text text = attrNodeText.Find("attrtext_" + i).GetComponent<Text>();
            peoAttrTextarr[i] = text;
        }
    }

    public void UpdateInfo(Vector2[] vArr) {
        radarmap.Clear();
        for (int i = 0; i < peoAttrTextarr.Length; i++) {
            PeoAttr type = (PeoAttr)i;
            string nameStr = PeopleInfoEnum.PeoAttrName(type);
            // The cast truncates the value, and vArr must hold at least seven entries.
            peoAttrTextarr[i].text = string.Format("{0}({1})", nameStr, (int)vArr[i].x);
        }
        radarmap.AddDatas(vArr);
    }

    public void UpdatePeoAttr(PeopleInfo peo) {

        int num = 7;
        Vector2[] vArr = new Vector2[num];
        for (int i = 0; i < vArr.Length; i++) {
            PeoAttr type = (PeoAttr)i;
            float value = peo.GetPeoAttr(type);

            vArr[i].x = value;
            // y is a fixed 100 for every attribute and goes to the radar chart with the value.
            vArr[i].y = 100f;
        }
        UpdateInfo(vArr);
    }
}
