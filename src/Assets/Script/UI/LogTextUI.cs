/*
 * Shows a short message that hides itself after 2.5 seconds. Each message call kills any pending
 * sequence with the id "showId" before starting a new one, so a newer message restarts the timer
 * instead of being hidden early by an older one.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LogTextUI : MonoBehaviour, IUIManager
{
    private Text desText;

    public void SetBgColor(Color bgcolor)
    {
    }

    public void Init()
    {
        desText = transform.Find("des").GetComponent<Text>();
        Hide();
    }

    public void Show(string des,LogType type = LogType.LogType_good)
    {
        desText.text = des;
        if (LogType.LogType_good == type)
        {
            // Components are divided by 255, giving a dark grey of about 0.17 per channel at full
            // alpha.
            desText.color = new Color(44, 44, 44, 255)/255f;
        }
        else
        {
            desText.color = GlobaleData.GetRedColor();
        }

        Show();

        string idString = "showId";
        // Passing false kills the old sequence without completing it, so its Hide callback does
        // not run.
        DOTween.Kill(idString, false);
        Sequence showAnime = DOTween.Sequence();
        showAnime.AppendInterval(2.5f);
        showAnime.AppendCallback(delegate () {
            Hide();
        });
        showAnime.SetId(idString);
    }


    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }


    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
