/*
 * Shows four pet attributes as labelled numbers plus a radar chart. Init must run first: it caches
 * the four label Text components found under attrNodeText as "attrtext_0" to "attrtext_3".
 * UpdatePeoAttr reads each attribute from a PetsInfo into a Vector2 array. UpdateInfo then clears
 * the chart, writes "name(value)" labels and passes the same array to the chart.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChongWuAttrNode : MonoBehaviour {

    [SerializeField] private Transform attrNodeText;
    [SerializeField] private RadarMap radarmap;
    private Text[] peoAttrTextarr = new Text[4];


    public void Init() {
        for (int i = 0; i < peoAttrTextarr.Length; i++) {
            Text text = attrNodeText.Find("attrtext_" + i).GetComponent<Text>();
            peoAttrTextarr[i] = text;
        }
    }

    public void UpdateInfo(Vector2[] vArr) {
        radarmap.Clear();
        for (int i = 0; i < peoAttrTextarr.Length; i++) {
            PetsAttr type = (PetsAttr)i;
            string nameStr = PeopleInfoEnum.PetsAttrName(type);
            // The cast truncates, so 57.8 shows as 57; vArr must hold at least four entries.
            peoAttrTextarr[i].text = string.Format("{0}({1})", nameStr, (int)vArr[i].x);
        }
        radarmap.AddDatas(vArr);
    }

    public void UpdatePeoAttr(PetsInfo pets) {

        int num = 4;
        Vector2[] vArr = new Vector2[num];
        for (int i = 0; i < vArr.Length; i++) {
            PetsAttr type = (PetsAttr)i;
            float value = pets.GetPetsAttr(type);

            vArr[i].x = value;
            // y is a fixed 100 for every attribute and goes to the radar chart with the value.
            vArr[i].y = 100f;
        }
        UpdateInfo(vArr);
    }
}
