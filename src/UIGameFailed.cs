/*
 * Drives the failure screen: refreshResultStat and the refreshRocord methods store the run's
 * numbers and reset their texts to zero, show re-applies them and makes icons and texts
 * transparent, and onShowOver queues staggered entry clips on an AnimationHelper. Update advances
 * that helper each frame, then after updateNumDelayTime seconds counts every number up from zero
 * to its stored value over NUM_UPDATE_TIME seconds while the NUM_UP sound plays. A static instance
 * points at the first live copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGameFailed : UIBase {

    /// <summary>
    /// Position of the distance entry in resultAnims; when isShowDistance is false that entry is
    /// hidden and left out of the queue.
    /// </summary>
    private const int DISTANCE_INDEX = 2;
    public static UIGameFailed instance;

    public UIGameFailedGetter uiGetter;

    AnimationHelper animationHelper = new AnimationHelper();

    public bool isShowDistance = true;
    public bool hasShowAnim;

    public bool isShowRecord;
    public bool isNewRecord;
    bool isShowWaves;
    int bestWaves;
    int currentWaves;

    int bestDistance;
    int distance;
    int killed;
    int moneyAdd;
    int healthBagAdd;
    int handGrenadeAdd;
    int landmineAdd;

    float updateNumDelayTime;
    const float NUM_UPDATE_TIME = 2;

    bool hasNumUpdateDelayOver;
    bool isNumUpdating;
    /// <summary>
    /// Shared timer for both phases in Update: first the wait, then, after a reset to zero, the
    /// count-up.
    /// </summary>
    float timeFlag;

    public void Awake() {
        // A second copy only logs a warning; the static instance keeps pointing at the first.
        if (UIGameFailed.instance != null && UIGameFailed.instance != this) {
            Debug.LogWarning(UIGameFailed.instance.name + " instance should be singleton!");
            return;
        }
        UIGameFailed.instance = this;
    }

    public void OnDestroy() {
        if (UIGameFailed.instance == this) {
            UIGameFailed.instance = null;
        }
    }


    public void Start() {
        base.Start();
    }

    public override void show() {
        base.show();
        uiGetter.ojNoUse.SetActiveRecursively(false);
        Platform.showFeatureView();
        // Re-applies the stored values so every text starts from its zero form before the
        // count-up.
        refreshResultStat(distance, killed, moneyAdd, healthBagAdd, handGrenadeAdd, landmineAdd);
        if (isShowWaves) {
            refreshRocordWaves(currentWaves, bestWaves);
        } else {
            refreshRocordDistance(distance, bestDistance);
        }

        if (!isShowDistance) {
            uiGetter.resultAnims[DISTANCE_INDEX].gameObject.SetActiveRecursively(false);
        }

        for (int i = 0; i < uiGetter.imgResultIcons.Length; i++) {
            uiGetter.imgResultIcons[i].color = new Color(0.5f, 0.5f, 0.5f, 0);
        }
        for (int i = 0; i < uiGetter.txtResultNums.Length; i++) {
            uiGetter.txtResultNums[i].setAlpha(0);
        }

        if (!isShowRecord) {
            uiGetter.ojRecord.SetActiveRecursively(false);
            // Without the record block the results group is placed at the world origin; with it,
            // at its parent's origin.
            uiGetter.resultsTrans.position = Vector3.zero;
        } else {
            uiGetter.resultsTrans.localPosition = Vector3.zero;
            uiGetter.txtRecordCurrent.setAlpha(0);
            uiGetter.txtRecordBest.setAlpha(0);
            uiGetter.imgNewRecord.color = new Color(0.5f, 0.5f, 0.5f, 0);
            uiGetter.imgRecordCurrentBack.color = new Color(0.5f, 0.5f, 0.5f, 0);
        }

    }

    /// <summary>
    /// Schedules the staggered entry clips and the count-up unless hasShowAnim is set; hide() clears
    /// it, so every showing plays them.
    /// </summary>
    protected override void onShowOver() {
        base.onShowOver();
        if (!hasShowAnim) {

            List<Animation> animQueue = new List<Animation>();
            List<string> animNameQueue = new List<string>();
            List<float> timeDelayList = new List<float>();

            // Stagger between entry clips: with the record block the best text starts at 0, the
            // current text at 0.05 and the results from 0.1 on.
            float delay = 0.05f;
            float flagPreDelay = 0;

            if (isShowRecord) {
                animQueue.Add(uiGetter.txtRecordBest.animation);
                animNameQueue.Add(uiGetter.txtRecordBest.animation.clip.name);
                timeDelayList.Add(0);

                animQueue.Add(uiGetter.animRecordCurrent);
                animNameQueue.Add(uiGetter.animRecordCurrent.clip.name);
                timeDelayList.Add(1 * delay);
                flagPreDelay = 2 * delay;
            }

            for (int i = 0; i < uiGetter.resultAnims.Length; i++) {
                if (!isShowDistance && i == DISTANCE_INDEX) {
                    continue;
                }
                animQueue.Add(uiGetter.resultAnims[i]);
                animNameQueue.Add(uiGetter.resultAnims[i].clip.name);
                // The delay uses i rather than a running count, so a skipped distance entry leaves
                // a gap in the stagger.
                timeDelayList.Add(flagPreDelay + i * delay);
            }
            // The count-up waits for the first result clip plus the stagger of the last one; a 0.5
            // s clip, six results and the record block give 0.5 + 0.25 + 0.1 = 0.85 s.
            updateNumDelayTime = uiGetter.resultAnims[0].clip.length + delay * (uiGetter.resultAnims.Length - 1) + flagPreDelay;

            if (isShowRecord && isNewRecord) {
                animQueue.Add(uiGetter.imgNewRecord.animation);
                animNameQueue.Add(uiGetter.imgNewRecord.animation.clip.name);
                // The new-record badge is scheduled after the count-up's NUM_UPDATE_TIME as well,
                // at 2.85 s in the example above.
                timeDelayList.Add(updateNumDelayTime + NUM_UPDATE_TIME);
            }

            animationHelper.playAnimQueue(animQueue, animNameQueue, timeDelayList);

            hasNumUpdateDelayOver = false;
        }
    }

    public override void hide() {
        base.hide();
        Platform.hideFeatureView();
        hasShowAnim = false;
    }

    protected override void onInternalUIInit() {
        base.onInternalUIInit();
    }

    protected override MonoBehaviour internalGetUIGetter() {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull() {
        uiGetter = null;
    }

    protected override void internalCreateUI() {
        GameObject root = creator.createUI(transform, prefabName);
        if (null != root) {
            uiGetter = root.GetComponent<UIGameFailedGetter>();
        }
    }

    void Update() {
        // The helper is advanced here, since AnimationHelper has no frame loop of its own.
        animationHelper.update(Time.deltaTime);
        if (!hasNumUpdateDelayOver) {
            timeFlag += Time.deltaTime;
            if (timeFlag > updateNumDelayTime) {
                // Resetting timeFlag lets the same timer measure the count-up, which also begins
                // in this frame because the next block runs right after.
                timeFlag = 0;
                hasNumUpdateDelayOver = true;
                isNumUpdating = true;

                MonoInstance<AudioController>.instance.play(AudioType.NUM_UP);
            }
        }
        if (isNumUpdating) {
            timeFlag += Time.deltaTime;
            // Mathf.Lerp clamps t to 1, so the frame that passes NUM_UPDATE_TIME still shows the
            // exact final values; halfway, with 40 kills, t is 0.5 and the text reads 20.
            lerpResultNum(timeFlag / NUM_UPDATE_TIME);
            if (timeFlag > NUM_UPDATE_TIME) {
                isNumUpdating = false;
                MonoInstance<AudioController>.instance.stop(AudioType.NUM_UP);
            }
        }

    }

    public void refreshResultStat(
			int _distance,
			int _killed,
			int _moneyAdd,
			int _healthBagAdd,
			int _handGrenadeAdd,
			int _landmineAdd) {
        distance = _distance;
        killed = _killed;
        moneyAdd = _moneyAdd;
        healthBagAdd = _healthBagAdd;
        handGrenadeAdd = _handGrenadeAdd;
        landmineAdd = _landmineAdd;

        // Before the UI exists only the values are stored; show applies them later.
        if (uiGetter != null) {
            uiGetter.txtDistance.text = "0M";
            uiGetter.txtKilled.text = "0";
            uiGetter.txtMoney.text = "+0";
            uiGetter.txtHealthBag.text = "x0";
            uiGetter.txtHandGrenade.text = "x0";
            uiGetter.txtLandmine.text = "x0";
        }

	}

    public void refreshRocordWaves(int current, int best) {
        // Selects waves mode for show and lerpResultNum; the best value is shown at once while the
        // current one counts up from zero.
        isShowWaves = true;
        currentWaves = current;
        bestWaves = best;
        if (uiGetter != null) {
            uiGetter.txtRecordCurrent.text = "Waves Survived: 0";
            uiGetter.txtRecordBest.text = "Best: " + bestWaves;
        }
    }
    public void refreshRocordDistance(int current, int best) {
        isShowWaves = false;
        // Writes the same distance field that the results row counts up, so both show one value.
        distance= current;
        bestDistance = best;
        if (uiGetter != null) {
            uiGetter.txtRecordCurrent.text = "Distance:0M";
            uiGetter.txtRecordBest.text = "Best: " + H_UIPlaying.distance2Str(bestDistance);
        }
    }
    /// <summary>
    /// Called with t from 0 to just past 1; uiGetter must exist, since nothing here checks it for
    /// null.
    /// </summary>
    void lerpResultNum(float t) {
        if (isShowRecord) {
            if (isShowWaves) {
                uiGetter.txtRecordCurrent.text = "Waves Survived: " + Mathf.RoundToInt(Mathf.Lerp(0, currentWaves, t));
            } else {
                uiGetter.txtRecordCurrent.text = "Distance:" + H_UIPlaying.distance2Str(Mathf.RoundToInt(Mathf.Lerp(0, distance, t)));
            }
        }
        updateDistance(Mathf.RoundToInt(Mathf.Lerp(0, distance, t)));
        uiGetter.txtKilled.text = Mathf.RoundToInt(Mathf.Lerp(0, killed, t)).ToString();
        uiGetter.txtMoney.text = "+" + Mathf.RoundToInt(Mathf.Lerp(0, moneyAdd, t));
        uiGetter.txtHealthBag.text = "x" + Mathf.RoundToInt(Mathf.Lerp(0, healthBagAdd, t));
        uiGetter.txtHandGrenade.text = "x" + Mathf.RoundToInt(Mathf.Lerp(0, handGrenadeAdd, t));
        uiGetter.txtLandmine.text = "x" + Mathf.RoundToInt(Mathf.Lerp(0, landmineAdd, t));
    }

    void updateDistance(int d) {

        uiGetter.txtDistance.text = H_UIPlaying.distance2Str(d);
    }



}
