/*
 * Advances the game one day per frame while IsBegin is set. An open pop-up, or a pending event
 * reported by the event manager, uses up the frame without advancing. When the current quarter day
 * is 90, the loop stops, the quarter-end step runs and the day still advances. The game is saved
 * on pause and on quit.
 */
using UnityEngine;

public class TurnBased : MonoBehaviour, IGameManager {
    bool isBegin;

    public bool IsBegin {
        get {
            return isBegin;
        }

        set {
            isBegin = value;
        }
    }

    public void Reset() {
    }

    public void InitInfo() {
        Reset();
    }
    
    // 游戏事件
    bool GameEventUpdate() {

        // An open pop-up box stops time; returning true uses up the frame.
        if (Game.Instance.PopBox.IsShowIng())
            return true;

        GameEventManager gemanager = Game.GameDataManager.GameEventM;

        return gemanager.UpdateEvent(Game.GameDataManager.Day);
    }

    void Update() {
        if (IsBegin) {
            if (GameEventUpdate()) {
                return;
            }

            // IsBegin is cleared here, so time stays stopped until something sets it again.
            if(Game.GameDataManager.GetTimeInfo().jiduday == 90) { // 切换季度
                IsBegin = false;
                Game.Instance.FinishToNextJiDu();
                Game.GameDataManager.NextDay();
            }
            else {
                Game.GameDataManager.NextDay();
            }
            Game.Instance.UpdateInfo();
        }
    }

    private bool IsEffective() {
        return true;
    }

    void OnApplicationPause(bool pause) {
        if (!IsEffective()) return;

        if (pause) {
            Debug.Log("暂停");
            Game.Instance.SaveGame();
        }
        else {
            Debug.Log("运行");
        }
    }

    void OnApplicationQuit() {
        if (!IsEffective()) return;

        Game.Instance.SaveGame();
        Debug.Log("游戏退出了！！");
    }
}
