/*
 * Spawns a box on a timer in the default stage. startLogic loads the last spawn time from saved
 * data, then enables running only when the default stage's highest level has reached the
 * configured start level. updateLogic is called from outside; it compares the elapsed seconds with
 * GameConfig's maximum box time. Once that time is exceeded, it records and saves the new time and
 * asks GameLogic to add a box.
 */
using System;
using UnityEngine;

// 栏位宝箱,隔一段时间,生成一个宝箱
public class ColumnBoxLogic : Singleton<ColumnBoxLogic> {
    public long saveTime = 0;
    public bool runLogic = false;
    // Use this for initialization
    void Start () {
    }
    void Update () {
    }
    /// <summary>
    /// The order matters: the time must be loaded first, and runLogic is cleared so that
    /// checkRunLogic re-evaluates the level requirement instead of keeping an earlier enabled
    /// state.
    /// </summary>
    public void startLogic() {
        loadTimeLogic();
        stopRunLogic();
        checkRunLogic();
    }
    public void saveTimeLogic() {
        // A zero time, as set when the level check fails, is never written.
        if (saveTime > 0) {
            GzSave.SaveDataOfJson("SAVE_COLUMN_TIME",saveTime.ToString());
        }
    }
    public void loadTimeLogic() {
        string str_saveTime = GzSave.LoadDataOfJson("SAVE_COLUMN_TIME");
        // A missing or unparsable value restarts the timer from the current client time.
        if (str_saveTime != null) {
            try {
                saveTime = Int64.Parse(str_saveTime);
            } catch (Exception ex) {
                Debug.LogException(ex);
                saveTime = TimeTools.getTimeOfClientTime();
            }
        } else {
            saveTime = TimeTools.getTimeOfClientTime();
        }

    }

    public void updateLogic() {
        StringBuffer sb = new StringBuffer();
        if (StageTempSystem.Instance().isDefaultStage()) {
            sb.append("是普通模式");
            if (runLogic) {
                sb.append("是运行状态");
                var curTime = System.DateTime.Now.Ticks;
                // Ticks are 100-nanosecond units, so dividing by ten million gives whole seconds,
                // truncated by integer division before the float conversion. For example, a
                // difference of 3,000,000,000 ticks gives 300.
                float subTime = (curTime - saveTime) / 1000 / 10000;
                sb.append("差值时间" + subTime + " : " + GameConfig.GetColumnBoxMaxTime());
                if (subTime > GameConfig.GetColumnBoxMaxTime()) {
                    saveTime = curTime;
                    saveTimeLogic();
                    //创建宝箱逻辑
                    // 生成宝箱
                    Singleton<GameLogic>.Instance.addBoxLogic(false);
                    sb.append("满足 生成宝箱");
                } else {
                    sb.append("不满足");
                }
            } else {
                sb.append("不是运行状态");
            }
        } else {
            sb.append("不是普通模式");
        }
    }

    public void stopRunLogic() {
        runLogic = false;
    }
    public void checkRunLogic() {
        StringBuffer sb = new StringBuffer();
        sb.append("检测宝箱逻辑是否可开启");
        if (!this.runLogic) {
            sb.append("原未开始");
            sb.append(GameConfig.GetColumnBoxStartLv() + " : " + Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv);
            if (Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv >= GameConfig.GetColumnBoxStartLv()) {
                sb.append("现等级满足,可开启");
                this.runLogic = true;
            } else {
                sb.append("现等级也不满足 不开启");
                this.runLogic = false;
                this.saveTime = 0;
            }
        } else {
            sb.append("已经开启");
        }
    }
}
